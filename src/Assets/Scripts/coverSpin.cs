using UnityEngine;

public class coverSpin : MonoBehaviour {
	
	public int SpinSpeed = 2;
	
	
	// Update is called once per frame
	void Update () {
		
		// Degrees per second around Y, scaled by deltaTime so speed does not depend on frame rate.
		transform.Rotate(0, Time.deltaTime*SpinSpeed, 0);
	
	}
}
