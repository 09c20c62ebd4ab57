/*
 * A spawner shot pushed forward once with force 1500. It disappears on any collision, and when the
 * hit object is tagged Player it takes the arena's spawner damage off the player's health.
 * Otherwise it is removed after 3 seconds.
 */
using UnityEngine;

public class spawnerProjectile : MonoBehaviour {
	
	public int speed = 1500;
	public Transform boom;
	
	public int damage;
	
	float lifetime;
	
	
	void Start () {
		
		lifetime = 5;
		damage = ArenaMaster.Instance.spawnerDmg;
		rigidbody.AddForce(transform.forward * speed);
		Destroy(gameObject, 3);
	}
	
	void Update () {
		lifetime -= Time.deltaTime;
		
		if (lifetime < 0) {
			lifetime = 0;
		}
		
		if (lifetime == 0) {
			Destroy();
		}
	}
	
	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.tag != "Player") {
			Destroy();
		} else {
			Destroy();
			// This still runs because Destroy only takes effect at the end of the frame.
			PlayerPref.Instance.curHealth -= damage;
		}
	}
	
	void Destroy () {
		Destroy(gameObject);
	}
}
