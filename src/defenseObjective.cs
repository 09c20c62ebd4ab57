/*
 * Tracks an object's health and, while its renderer is visible, draws the number in a box above a
 * tracked point on screen; Awake publishes a static Instance so other scripts can adjust it.
 */
using UnityEngine;

public class defenseObjective : MonoBehaviour {
	public static defenseObjective Instance;
	public int maxHealth;
	public int curhealth;
	Vector3 healthBarLocation;
	float y;
	public Transform healthBar;
	public Camera cameraFilming;
	
	void Awake(){
		Instance = this;
	}
	// Use this for initialization
	void Start () {
		maxHealth = 100;
		curhealth = maxHealth;
	}

	 void OnGUI(){
		cameraFilming = Camera.mainCamera;
		healthBarLocation = cameraFilming.WorldToScreenPoint(healthBar.position);	
		// Screen points count y up from the bottom, but GUI rects count down from the top, so flip
		// it.
		y = Screen.height - healthBarLocation.y;
		
		if(renderer.isVisible){
			// Subtracting 50 centers the 100-wide box on the point.
			GUI.Box(new Rect(healthBarLocation.x - 50 ,y,100,20), curhealth + string.Empty, UI.Instance.progressbarStyle);
		}
	}
	
	public void AddjustCurrentHealth(int adj, int tag){
		curhealth += adj;
	}
}
