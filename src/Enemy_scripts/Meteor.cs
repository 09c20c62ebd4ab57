/*
 * Falls under a constant downward push each physics step, and on any collision destroys itself and
 * clears MeteorSpawn.meteorPresent.
 */
using UnityEngine;

public class Meteor : MonoBehaviour {

	public static Meteor Instance;

	void Awake()
	{
		Instance = this;
	}

	void OnCollisionEnter(){
		Destroy(this.gameObject);
		MeteorSpawn.Instance.meteorPresent = false;
	}

	void FixedUpdate () {

		rigidbody.AddForce(0, -100, 0);

	}
}
