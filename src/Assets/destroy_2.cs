using UnityEngine;

/// <summary>
/// Removes its own object a fixed time after it starts.
/// </summary>
public class destroy_2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Start runs on first activation, so removal comes two seconds after that.
        Destroy(gameObject, 2.0f);
	}
	
}
