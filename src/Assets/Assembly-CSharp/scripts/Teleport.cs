/*
 * Moves a Player-tagged collider's owner to this pad's exit and locks this pad and its partner for
 * cooldown seconds. Update counts down cooldownTimer while locked and resets it to 5 once it
 * reaches zero. OnGUI shows either the ready state or that countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Teleport : MonoBehaviour 
{
	public Transform player;
	
	public Transform exit;
	
	public Transform other;
	
	public int cooldown = 5;
	
	public float cooldownTimer = 5.0f;
	
	public bool ready = true;
	
	void Update()
	{
		if (!ready)
		{
			cooldownTimer -= Time.deltaTime;

		}
		if (cooldownTimer <= 0)
		{
			// This reset uses 5 regardless of the cooldown field.
			cooldownTimer = 5.0f;

		}
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if (ready && collider.gameObject.tag == "Player")
		{
			StartCoroutine("Port");
		}

	}
	
	private IEnumerator Port()
	{
		ready = false;
		other.GetComponent<Teleport>().ready = false;
		player.transform.position = exit.transform.position;
		yield return new WaitForSeconds(cooldown);
		ready = true;
		other.GetComponent<Teleport>().ready = true;

	}
	
	private void OnGUI()
	{
		if (ready)
		{
			GUI.Box(new Rect(10,230,160,50), "TELEPORTERS READY");
		}
		else
		{
			GUI.Box(new Rect(10,230,160,50), "COOLDOWN: " + cooldownTimer.ToString());
		}
	}
}
