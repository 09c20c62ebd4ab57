/*
 * Pushes a projectile forward once at start. It is removed with an explosion on any collision,
 * after 2 seconds, or when its lifetime runs out. Hitting an object named Player subtracts 10
 * health. With pillar negation 1 and a pillar present, the projectile's rigidbody sleeps within 15
 * units of the pillar.
 */
using UnityEngine;

public class tankprojectile : MonoBehaviour 
{
	public Transform boom;
	
	public int speed = 3000;
	
	public int damage;
	
	private float lifetime;
	
	void Start () 
	{
		lifetime = 5;
		damage = 10;
		rigidbody.AddForce(transform.forward * speed);
		Invoke("Destroy", 2);
	}
	
	void Update () 
	{
		lifetime -= Time.deltaTime;
		if (lifetime < 0)
		{
			lifetime = 0;
		}
		if (lifetime == 0)
		{
			Destroy();
		}
		if (PlayerPref.Instance.pillarNegationLevel == 1 && pillarSpawn.Instance.pillarPresent)
			{
				Transform Pillar = GameObject.FindWithTag ("pillar").transform;
				if (Vector3.Distance(transform.position, Pillar.position) < 15)
				{
					rigidbody.Sleep();
				}
			}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "Player")
		{
			PlayerPref.Instance.curHealth -= damage;
			Destroy();		
		}
		else
		{
			Destroy();
		}
	}
	
	private void Destroy()
	{
		Destroy(this.gameObject);
		// Destroy is deferred to the end of the frame, so the transform can still be read here.
		Instantiate(boom, transform.position, transform.rotation);
	}
	
}
