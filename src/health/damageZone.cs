/*
 * Drains the tagged player's health by damage per second while within distance of this object,
 * then destroys the object twenty seconds after Start.
 */
using UnityEngine;

public class damageZone : MonoBehaviour {

	public Transform distanceCheck;
	public Transform player;
	public int damage;
	public int distance;
	 
	 void Start () 
	{
		damage = 10;
		distance = 10;
		player = GameObject.FindWithTag ("Player").transform;
		Destroy (this.gameObject, 20);	
	}
	
	 void Update () 
	{
		if (Vector3.Distance(transform.position, player.transform.position) < distance) { PlayerPref.Instance.curHealth -= Time.deltaTime * damage; }
	}
	
	 
	 
}
