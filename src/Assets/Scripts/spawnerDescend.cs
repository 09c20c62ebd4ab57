/*
 * Slides the lander from startPad to landingPad. Once it is within 5 units of the pad, it spawns
 * bitbots there one at a time, 5 seconds apart.
 */
using UnityEngine;
using System.Collections;

public class spawnerDescend : MonoBehaviour {
	
	public Transform SpawnerLander;
	public Transform landingPad;
	public Transform startPad;
	public Transform bitBot;
	private float descent = 0;
	public bool hasSpawned;
	public float Speed;
	
	private int bitbotsSpawned;
	
	void Start () {
		bitbotsSpawned = 0;
		hasSpawned = false;
		descent = 0;
	}
	
	void FixedUpdate () {
		// deltaTime inside FixedUpdate is the fixed step, so descent reaches 1 and the lerp ends
		// on the pad after 5 seconds.
		descent += 0.2f * Time.deltaTime;
        transform.position = Vector3.Lerp(startPad.position, landingPad.position, descent);
        
		
		if (Vector3.Distance(landingPad.position, SpawnerLander.position) <= 5 && !hasSpawned) {
			StartCoroutine("spawnBitbot");
		}
	}
	
	IEnumerator spawnBitbot() {
		// Counts 0 through 5 pass, so at most six bitbots spawn; hasSpawned blocks new starts
		// during each 5 second wait.
		if (bitbotsSpawned <= 5) {
		hasSpawned = true;
		bitbotsSpawned += 1;
		Instantiate(bitBot, landingPad.position, landingPad.rotation);
		yield return new WaitForSeconds(5);
		hasSpawned = false;
		}
	}
}
