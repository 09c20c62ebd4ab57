/*
 * Reports a touch by the Player to objectHunt as object 1, the blue sphere.
 */
using UnityEngine;

public class objectHuntSphere : MonoBehaviour {
	
	void OnTriggerEnter(Collider collider){
		if (collider.gameObject.tag == "Player"){
			objectHunt.Instance.checkPickup(1);
			
			
		}
		
		
		
	}
	
	

}
