using UnityEngine;

public class turretTrack : MonoBehaviour {

	private Transform player;
	

	void Start () {
		player = GameObject.FindWithTag("playerTakeDamage").transform;
	}

	// Update is called once per frame
	void FixedUpdate () {
		// Snaps toward the player every physics step, with no smoothing.
		transform.LookAt(player);
	}
}
