/*
 * Sets up the mana-tank wave. It places one tank at one of four spawn points chosen at random, and
 * every 6 seconds spawns a bitbot at each of ArenaMaster's four spawn points. When the tank's mana
 * passes fullMana, it marks the wave done, clears manaTankChallenge, and destroys the tank and
 * itself, which also stops the bitbot spawning.
 */
using System.Collections.Generic;
using UnityEngine;

public class manaTankPlane : MonoBehaviour {
	public Transform ManaTank; //mana tank prefab
	public Transform manaPowerup; //powerup gameObject
	private Transform instantiatedManaTank; //instatiation of the mana tank
	
	public Transform spawn1; //spawn points of mana tank
	public Transform spawn2;
	public Transform spawn3;
	public Transform spawn4;
	
	private Transform chosenSpawnPoint;
	private List<Transform> spawnPoints = new List<Transform>();

	void Start () {
	
		
		//adding spawn points to list
		spawnPoints.Add (spawn1);
		spawnPoints.Add (spawn2);
		spawnPoints.Add (spawn3);
		spawnPoints.Add (spawn4);
		
		Spawn();
		
		InvokeRepeating("spawnBitbots",0,6);
	}
	
	void Update () {
		
		// The Find check keeps this code from reading manaTank.Instance once the tank object is
		// gone. The condition uses a strict greater-than, while manaTank starts sinking at
		// greater-or-equal.
		if ( (GameObject.Find("manaTank(Clone)") != null) && (manaTank.Instance.manaTankMana > manaTank.Instance.fullMana))
		{
			ArenaMaster.Instance.waveDone = true;
			
			Destroy(instantiatedManaTank.gameObject);
			ArenaMaster.Instance.manaTankChallenge = false;
			Destroy(gameObject);
		}
	}//end update
	
	void Spawn(){
		
		
		// The integer overload excludes the upper bound, so the index is 0 to 3 and each of the
		// four points can be chosen.
		chosenSpawnPoint = spawnPoints[Random.Range(0,4)];
		Instantiate(ManaTank,chosenSpawnPoint.position,transform.rotation);		
		
		// The tank is looked up again by its clone name, which assumes the prefab is named
		// manaTank and that no other tank clone is in the scene.
		instantiatedManaTank =  GameObject.Find("manaTank(Clone)").transform;
	}
	
	
	void spawnBitbots() {
		
		Instantiate(ArenaMaster.Instance.bitbot,ArenaMaster.Instance.SpawnPoint1.position,transform.rotation);
		Instantiate(ArenaMaster.Instance.bitbot,ArenaMaster.Instance.SpawnPoint2.position,transform.rotation);
		Instantiate(ArenaMaster.Instance.bitbot,ArenaMaster.Instance.SpawnPoint3.position,transform.rotation);
		Instantiate(ArenaMaster.Instance.bitbot,ArenaMaster.Instance.SpawnPoint4.position,transform.rotation);
		
	}
	
	
	
}
