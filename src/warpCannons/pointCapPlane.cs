/*
 * Runs the capture-point wave. It spawns the hexagon at a random spot and counts time while the
 * player stands in it, and the counter stays put while they are outside. At timeToCapture seconds,
 * it removes the hexagon, marks the wave done and destroys itself.
 */
using UnityEngine;

public class pointCapPlane : MonoBehaviour {
	
	public float time;
	public float timeToCapture;
	public Transform pointCap; //hexagon prefab
	
	public static pointCapPlane Instance;
	private Vector3 position;
	
	
	void Awake () {
		// Set in Awake rather than Start, so pointCap's Update has a capture time to divide by
		// from its first frame.
		timeToCapture=15;
		Instance = this;
	}
	
	
	void Start () {
		
		
		time = 0;
		
		
		
		// Integer ranges put x and z between -70 and 69, in world coordinates rather than relative
		// to this object.
		position = new Vector3(Random.Range(-70,70),1,Random.Range(-70,70));
		Instantiate(pointCap,position,Quaternion.Euler(180,0,0));	
		
		
		
		
	}
	
	
	void Update () {
		
		// The time < timeToCapture guard stops the counter at the limit, apart from the overshoot
		// of the final frame.
		if (Player.Instance.inPointCap && time<timeToCapture){
			time += Time.deltaTime;
			
		}
		
		if (time >= timeToCapture) {
			
			
			Destroy();
		}
		
		
		
	}
	
	//cap point, destroy hexagon
	public void Destroy() {
		
		
		GameObject Hexagon = GameObject.Find("pointCap(Clone)");
		Destroy(Hexagon);
		ArenaMaster.Instance.waveDone = true;
		Destroy(gameObject);
		
	}
	
	
}
