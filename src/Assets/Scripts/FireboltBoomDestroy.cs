/*
 * Removes its game object two seconds after it starts.
 */
using UnityEngine;

public class FireboltBoomDestroy : MonoBehaviour {
	
	void Start() {
		Destroy(gameObject, 2);
	}
}
