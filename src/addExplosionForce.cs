using UnityEngine;

public class addExplosionForce : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Applied once at start: force 11 with a 5-unit radius.
		transform.rigidbody.AddExplosionForce(11, transform.position, 5);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
