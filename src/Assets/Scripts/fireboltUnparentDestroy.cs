/*
 * Removes its game object 0.2 seconds after it starts; Update does nothing.
 */
using UnityEngine;

public class fireboltUnparentDestroy : MonoBehaviour {
	
	void Start() {
		Destroy(gameObject, 0.2f);
	}
	
	void Update() {
		
	}
}
