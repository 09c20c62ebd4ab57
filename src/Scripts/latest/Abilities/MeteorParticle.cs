/*
 * A particle that is pulled down every frame and destroyed six seconds after it wakes.
 */
using UnityEngine;

public class MeteorParticle : MonoBehaviour {

	public static MeteorParticle Instance;

	void Awake() {
		
		Instance = this;
		Destroy(this.gameObject, 6f );

	}

	void Update() 
	{
		rigidbody.AddForce(0, -100f, 0);
	}
}
