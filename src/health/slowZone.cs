/*
 * Sets the tagged player's movement speeds to 10 while inside this trigger and restores them from
 * the stored move speed on exit; the zone expires once its lifetime runs out and the player is
 * more than 20 units away.
 */
using UnityEngine;



public class slowZone : MonoBehaviour {
	
	private Transform player;
	

	public float lifetime;
	private bool playerPresent = false;
	
	void Start () {
		lifetime = 20;
		player = GameObject.FindWithTag ("Player").transform; 
	}
	
	void Update () {
		
		lifetime -= Time.deltaTime;
		
		// Presence is measured by distance each frame, separately from the trigger collider's
		// bounds.
		if (Vector3.Distance(transform.position, player.transform.position) < 20) { playerPresent = true; }
		else { playerPresent = false; }
			
		if (lifetime <= 0 && playerPresent == false) 
		{		Destroy(gameObject); }
		
		
		else if (lifetime == 0) 			
		{		Destroy(gameObject);  }
		
		
		
	}
	
void OnTriggerEnter(Collider collider) 
{
		
		// Players flagged immune to slowing keep their current speeds.
		if (collider.gameObject.tag == "Player" && PlayerPref.Instance.immuneToSlow == false)
		{
				TP_Motor.Instance.ForwardSpeed = 10.0F;
				TP_Motor.Instance.BackwardSpeed = 10.0F;
				TP_Motor.Instance.StrafingSpeed = 10.0F;
				Player.Instance.slowed = true;
		}
}
	
void OnTriggerExit(Collider collider) 
{
		if (collider.gameObject.tag == "Player")
		{
					TP_Motor.Instance.ForwardSpeed = PlayerPref.Instance.moveSpeed; 
					TP_Motor.Instance.BackwardSpeed = PlayerPref.Instance.moveSpeed; 
					TP_Motor.Instance.StrafingSpeed = PlayerPref.Instance.moveSpeed;
					Player.Instance.slowed = false;
		}
}
	
	
	
}
