using UnityEngine;

public class meteorBuffZone : MonoBehaviour {
	
	private Transform player;
	
	private int distance;
	
	// Use this for initialization
	void Start () {
		distance = 12;
	
		player = GameObject.FindWithTag("Player").transform;
		// After 10 seconds the zone restores crit chance 20 and clears the player flag before
		// removing itself.
		Invoke("Destroy", 10);
		
		Player.Instance.meteorBuffZonePresent = true;
	}
	
	// Update is called once per frame
	void Update () {
		//if players distance is < maxdistance, do something
		if (Vector3.Distance(transform.position, player.position) < distance)
		{
			//call do something
			if(PlayerPref.Instance.meteorBuffZoneLevel == 1)
			{
				MeteorSpawn.Instance.critChance = 50;
			}
			
			else if(PlayerPref.Instance.meteorBuffZoneLevel == 2)
			{
				MeteorSpawn.Instance.critChance = 100;
			}
		}
		else
		{
			//player moves out of range, crit chance goes back to normal ...
			MeteorSpawn.Instance.critChance = 20;
		}
	}
	
	void Destroy()
	{
		MeteorSpawn.Instance.critChance = 20;
		Player.Instance.meteorBuffZonePresent = false;
		Destroy(gameObject);
	}
}
