/*
 * Reports a touch by the Player to objectHunt as object 2, the red cube.
 */
using UnityEngine;

public class objectHuntCube : MonoBehaviour {

	void OnTriggerEnter(Collider collider){
		if (collider.gameObject.tag == "Player"){
			objectHunt.Instance.checkPickup(2);
			
			
		}
		
		
		
	}
}
