/*
 * Drives the capture-point hexagon. Each frame it computes the progress bar width from
 * pointCapPlane's time and drifts toward a safe-zone destination whenever one exists. Its trigger
 * forwards enter and exit as checkPointCap messages up each collider's hierarchy. OnGUI reads
 * Player.Instance.inPointCap to choose between the capturing text and the hint text.
 */
using UnityEngine;

public class pointCap : MonoBehaviour {
	public float pointCapProgressBarWidth;
	
	private Rect PointCapUI;
	private Rect PointCapprogressBar;
	
	// Use this for initialization
	void Start () {
		
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Works out to 350 times time over timeToCapture: 7.5 of 15 seconds gives 175. At time 0,
		// the division gives infinity and the width is 0.
		pointCapProgressBarWidth = 350f /  (pointCapPlane.Instance.timeToCapture / pointCapPlane.Instance.time); 
		
		if (GameObject.Find("safeZoneDestination(Clone)")!= null) 
		{
			GameObject safeZoneEnd = GameObject.Find("safeZoneDestination(Clone)");
			// Lerping by deltaTime/10 each frame closes about a tenth of the remaining gap per
			// second. The hexagon slows as it nears the destination and does not land exactly on
			// it.
			transform.position = Vector3.Lerp(transform.position,safeZoneEnd.transform.position,Time.deltaTime/10);
		}
		
	}
	
	
	void OnTriggerEnter(Collider collider){
		
		// DontRequireReceiver lets colliders that have no checkPointCap handler pass through
		// without logging an error.
		collider.SendMessageUpwards("checkPointCap", true, SendMessageOptions.DontRequireReceiver);
		
		
		
	}
	void OnTriggerExit(Collider collider){
		
		collider.SendMessageUpwards("checkPointCap", false, SendMessageOptions.DontRequireReceiver);
	
		
	}
	
	void OnGUI() {
		
		if(!UI.Instance.skillPause) {
			
			GUI.Box(new Rect(0,0,350,40), "OBJECTIVE:" , UI.Instance.toolbarStyle);
			
			if(Player.Instance.inPointCap) {
				PointCapUI = new Rect(new Rect(0,40,350,50));
				PointCapprogressBar = new Rect(0,90,pointCapProgressBarWidth,20);
				
				// Elapsed time is rounded to whole seconds for display, while the bar uses the
				// unrounded value.
				GUI.Box(PointCapUI,"Capturing point" + "\n" + Mathf.RoundToInt(pointCapPlane.Instance.time) + " / " + pointCapPlane.Instance.timeToCapture + " seconds",UI.Instance.toolbarStyle);
				GUI.Box(PointCapprogressBar,"",UI.Instance.progressbarStyle); //progressbar
			}
			
			
			else if(!UI.Instance.skillPause)
			{
				
				PointCapUI = new Rect(new Rect(0,40,350,50));
				PointCapprogressBar = new Rect(0,90,pointCapProgressBarWidth,20);
				
				GUI.Box(PointCapUI,"Stand in the Capture Point!",UI.Instance.toolbarStyle);
				GUI.Box(PointCapprogressBar,"",UI.Instance.progressbarStyle); //progressbar
			}	
			
			
			
		}
	}
	
	
}
