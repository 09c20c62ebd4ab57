/*
 * Turns this object to face a target every physics step: the object named Objective in scene index
 * 2, and the player's damage point in other scenes.
 */
using UnityEngine;

public class spawnerCannonLookAt : MonoBehaviour {
	Transform player;
	
	void Start () {
		if (Application.loadedLevel == 2) {
			player = GameObject.Find("Objective").transform;
		} else {
			player = (GameObject.FindWithTag ("playerTakeDamage")).transform;
		}
		
	}
	void FixedUpdate () {
		transform.LookAt(player);
	}
}
