/*
 * Launches a bitbot shot forward with a single force. Any collision removes it, and a hit on an
 * object tagged Player first deals the damage that was read from the arena settings at spawn.
 */
using UnityEngine;

public class bitbotProjectile : MonoBehaviour {
	
	public int speed = 1500;
	public Transform boom;
	public int damage;
	
	private float lifetime;
	
	// Use this for initialization
	void Start () {
		lifetime = 5;
		damage = ArenaMaster.Instance.bitbotDmg;
		
		rigidbody.AddForce(transform.forward*speed);
		Destroy(gameObject,3);
	}
	
	// Update is called once per frame
	void Update () {
		lifetime -= Time.deltaTime;
		if(lifetime < 0)
		{
			lifetime = 0;
		}
		if(lifetime == 0)
		{
			Destroy ();
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag != "Player")
		{
			Destroy ();
		}
		else
		{
			Destroy ();			
			// Destroy only removes the object at the end of the frame, so the damage below still
			// applies; level 2 sends it to the defense objective instead.
			if(Application.loadedLevel == 2)
			{
				defenseObjective.Instance.AddjustCurrentHealth(-damage, 0);
			}
			else 
			{
				Player.Instance.AddjustCurrentHealthPlayer(-damage, 0);
			}
			Destroy ();	
			
		}
		
	}
	
	void Destroy()
	{
		Destroy (gameObject);
	}
}
