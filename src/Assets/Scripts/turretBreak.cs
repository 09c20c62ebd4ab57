using UnityEngine;

public class turretBreak : MonoBehaviour {

	public Transform explosion;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Breaks the turret apart when the 1 key is released.
		if(Input.GetKeyUp("1")){
			Unparent();
		}
	}

	void Unparent(){
		// The detach pass is repeated five times. Detached children are no longer enumerated, so
		// later passes only reach those still attached.
		for(int j = 0; j < 5; j++){

			foreach (Transform child in transform) {
				child.parent = null;
				child.gameObject.AddComponent("trail");
				child.gameObject.AddComponent("Rigidbody");
				child.gameObject.AddComponent("BoxCollider"); //add rigidbody and boxcollider to debree, or child model
			}
		}

		//explosion effect
		Instantiate(explosion, transform.position, transform.rotation);

	}
}
