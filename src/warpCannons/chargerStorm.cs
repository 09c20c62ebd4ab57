/*
 * Rains chargers from height 500 in back-to-back bursts of ten, until ArenaMaster's wave number
 * changes. Update starts a burst coroutine only while readyToBomb is set, and the coroutine clears
 * the flag at once and sets it again after its last spawn. As a result, only one burst runs at a
 * time, and each burst takes about one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class chargerStorm : MonoBehaviour {
	
	public Transform charger;
	public static chargerStorm Instance;
	
	
	private int waveSpawned;
	private Vector3 position;
	private bool readyToBomb;
	
	void Awake () {
		Instance = this;
	}
	
	// Use this for initialization
	void Start () {
		
		InvokeRepeating("checkIfActive",1, 1);
		waveSpawned = ArenaMaster.Instance.wave;
		readyToBomb = true;
		
		
		
	}
	
	void Update () {
		if (readyToBomb){
			StartCoroutine("chargerBombs");
		}
	}
	
	IEnumerator chargerBombs() {
		// A coroutine runs synchronously up to its first yield, so clearing the flag here stops
		// the next Update from starting a parallel burst.
		readyToBomb = false;
		
		int bombsToSpawn = 10;
		
		
		for (int i=0;i<bombsToSpawn;i++)
		{
			// With integer ranges, x falls between 31 below and 50 above this object, shifted by
			// the +10, and z falls within 41 either side. The height is a fixed world y of 500.
			position = new Vector3(transform.position.x+10+Random.Range(-41,41),500,transform.position.z+Random.Range(-41,41));
			Instantiate(charger,position,Quaternion.Euler(90,0,180));
			
			
			yield return new WaitForSeconds(.1f);
		}
		
		readyToBomb=true;
	}
	
	private void checkIfActive()
	{
		if (waveSpawned != ArenaMaster.Instance.wave)
		{
			Destroy(gameObject);
		}
	}
	
	
	

}
