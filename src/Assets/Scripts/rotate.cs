using UnityEngine;

public class rotate : MonoBehaviour {

	public int spinSpeed = 100;
	
	// Update is called once per frame
	void Update () {
		
		if(UI.Instance.skillPause == false){
			// Turns spinSpeed degrees per frame, so the speed depends on frame rate. Spinning
			// stops while skills are paused.
			transform.Rotate(0, 0, //rotate all axises
				-spinSpeed);			//move rotational speed in Z axis
		}
	}
}
