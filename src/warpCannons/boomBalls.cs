/*
 * Turns a ball into an explosion effect plus a damage zone, either on its first collision with
 * anything not tagged Player or after 30 seconds, whichever comes first.
 */
using UnityEngine;

public class boomBalls : MonoBehaviour {
	
	
	public Transform explosion;
	public Transform damageZone;
	private float forceTime;
	
	
	private int bounces;
	
	// Use this for initialization
	void Start () {
		
		
		forceTime = 0.2f;
		
		Invoke("boom",30);
		
	}
	
	void OnCollisionEnter(Collision collision) {
        if (collision.gameObject.tag != "Player")
        {
            boom();
        }
		
		
	}
	
	void Update() {
		
		if (bounces == 1)
		{
			renderer.material.color = Color.red;
		}
		else if (bounces == 2)
		{
			boom();
		}
		
		
	}
		
	void boom() {
		Instantiate(explosion,transform.position,transform.rotation);
		Instantiate(damageZone,transform.position,Quaternion.identity);
		// Destroying the ball also cancels the pending 30-second Invoke, so boom runs only once
		// per ball even when a collision triggers it first.
		Destroy(gameObject);
	}
	
	void addForce() {
		
		rigidbody.AddForce(transform.forward*3000);
		
	}
	
	
	}
