/*
 * Floats a damage number up from a hit for one second; x follows the object every frame.
 */
using UnityEngine;

public class damageText : MonoBehaviour {
	
	public static damageText Instance;
	public Transform cameraTransform;
	public Camera cameraFilming;
	public Transform showDamageText;
	public TextMesh text;
	private Vector3 randomDirection;
	
	public string damage;
	
	private Vector3 damageTextLocation;
	
	int speed = 5;
	private GUIText guiText;
	
	public GUIStyle style;
	
	private float y;
	
	
	// Use this for initialization
	void Start () {	
		cameraFilming = Camera.mainCamera;
		
		damageTextLocation = cameraFilming.WorldToScreenPoint(transform.position);
		// Y is set once here, and Update only lowers it, so the label rises 100 pixels per second
		// whatever the object does.
		y = Screen.height - damageTextLocation.y;
		
		
	    Destroy(gameObject, 1);
	}
	
	// Update is called once per frame
	void Update () {
		damageTextLocation = cameraFilming.WorldToScreenPoint(transform.position);	
		
		y -= Time.deltaTime * 100;
	}
	
	void OnGUI()
	{
		if(renderer.isVisible)
		{
			// Subtracting half the 300-pixel width centers the box on the point.
			GUI.Box ( new Rect(damageTextLocation.x -150, y, 300, 100 ), damage+ string.Empty, style);
		}
	}
}
