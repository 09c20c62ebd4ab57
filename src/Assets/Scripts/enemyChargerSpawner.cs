using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns a charger every 5 seconds while it has a clear line to the player.
/// </summary>
public class enemyChargerSpawner : MonoBehaviour {

	//graphics
	public Transform charger;

	//control
	public bool spawnReady;

	public Transform Player;

	// Update is called once per frame
	void Update () {
		transform.LookAt(Player);
		if(spawnReady == false){
			StartCoroutine("Spawn");
		}
	}

	IEnumerator Spawn(){
		RaycastHit hit = new RaycastHit();//make new blank raycast variable
		
		//If spawner has LOS, then spawn charger
		//if Charger doesnt see arena wall first, then spawn charger
		if(Physics.Linecast(transform.position, Player.position, out hit) && hit.collider.gameObject.tag != "Arena"){
			
			//if has LOS, then charge
			spawnReady = true;//allow spawning
			// spawnReady stays true during the wait, so Update starts no second coroutine. With no
			// line of sight, the coroutine ends at once and Update retries next frame.
			yield return new WaitForSeconds(5); //wait
			Instantiate(charger, transform.position, transform.rotation);//create charger
			spawnReady = false; //allow the next spawn check
		}
	}
}
