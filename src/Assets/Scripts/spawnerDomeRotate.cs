/*
 * Turns a dome toward its target around the vertical axis only, keeping its own height so it does
 * not tilt. Starting at once, it fires a projectile and a shockwave effect from the cannon every
 * second.
 */
using UnityEngine;

public class spawnerDomeRotate : MonoBehaviour {
	Transform player;
	public Transform projectile;
	public Transform cannon;
	public Transform shockwave;
	
	void Start () {
		if (Application.loadedLevel == 2) {
			player = GameObject.Find("Objective").transform;
		} else {
			player = (GameObject.FindWithTag ("playerTakeDamage")).transform;
		}
		
		InvokeRepeating("FireCannon",0,1);
	}
	
	void FixedUpdate () {
		transform.LookAt(new Vector3(player.position.x, transform.position.y, player.position.z));
	}
	
	void FireCannon () {
		Instantiate(shockwave,cannon.position,cannon.rotation);
		Instantiate(projectile,cannon.position,cannon.rotation);
	}
}
