/*
 * On its first Update, gives an object owned by this client the TP_Controller, TP_Motor and
 * TP_Animator scripts; other objects get nothing.
 */
using UnityEngine;

public class addComponents : MonoBehaviour {

	bool added = false;

	

	// Update is called once per frame
	void Update () {
		if(!added)
			Add ();
	}

	void Add() {

		if (this.networkView.isMine){
			gameObject.AddComponent("TP_Controller");
			gameObject.AddComponent("TP_Motor");
			gameObject.AddComponent("TP_Animator");
		}

		// Set in either case, so Add runs only once.
		added = true;
	}
}
