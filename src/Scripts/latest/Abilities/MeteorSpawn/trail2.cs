/*
 * Removes its object 1.5 seconds after it starts.
 */
using UnityEngine;

public class trail2 : MonoBehaviour {

	void Start () {
		Destroy(this.gameObject, 1.5f );
	}
}
