/*
 * Reports a touch by the Player to objectHunt as object 3, the green cylinder.
 */
using UnityEngine;

public class objectHuntCylinder : MonoBehaviour {
	
	void OnTriggerEnter(Collider collider){
		if (collider.gameObject.tag == "Player"){
			objectHunt.Instance.checkPickup(3);
			
			
		}
		
		
		
	}
	
	

}
