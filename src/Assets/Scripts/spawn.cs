using UnityEngine;
using System.Collections;

public class spawn : MonoBehaviour {

	public Transform Player;
	public Transform mob;

	//public config
	public static spawn Instance;
	public bool canSpawn;

	void Awake(){
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		Player = GameObject.FindWithTag("playerTakeDamage").transform;
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(Player);
		if(canSpawn == true){
			StartCoroutine("Spawn");
		}
	}

	IEnumerator Spawn(){
		// Cleared before yielding, so Update starts only one Spawn at a time.
		canSpawn = false;

		// The delay that follows is chosen by the exact prefab name: 15 seconds for "Tank", 2 for
		// anything else.
		Instantiate(mob, transform.position, transform.rotation); //create mob

		//based on which mob is spawned, increase waiting time
		//tank
		if(mob.name == "Tank"){
			yield return new WaitForSeconds(15);
		}
		else if(mob.name == "charger"){
			yield return new WaitForSeconds(2);
		}
		else{ //boomer
			yield return new WaitForSeconds(2);
		}

		canSpawn = true;
	}
}
