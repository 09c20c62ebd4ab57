/*
 * Drives a roaming mini tornado that lives about three seconds and wanders on random velocities.
 * It damages nearby enemies on two timers: a 0.3 second pass within 20 units that may crit, and a
 * one second pass within 10 units that never crits. Each pass builds its three entries in the
 * shared damageData, sends them and clears the list, so the list never holds more than one hit.
 * Hitting an arena wall, running out of lifetime or leaving tornado mode sinks the tornado and
 * destroys it four seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class miniTornadoRoam : MonoBehaviour {
	public List<int> damageData;
	public GameObject[] gos;
	
	public static miniTornadoRoam Instance;
	
	public ParticleSystem particleSystem;


	bool twoseconds;
	bool beingDestroyed;
	
	public int speed;
	public int range;
	
	public float particleLifetime;
	public float particleEmitterRate;
	
	public float lifetime;
	
	int rolledNumber;
	
	public int isCrit;
	public int critMultiplier; 
	public int critChance; 
	
	
	int newX;
	int newZ;
	
	bool nearPillar;
	bool pillarDamage;
	
	void Start () {
		particleEmitterRate = 60;
		particleLifetime = 0.8f;
		range = 20;
		Instance = this;
		twoseconds = false;
		beingDestroyed = false;
		speed = 100;
		lifetime = 3;
		// Starts at once and repeats every 0.3 seconds; the crit odds use the roll made in Update.
		InvokeRepeating("stateDamage", 0, 0.3f);
		critMultiplier = PlayerPref.Instance.critMultiplier;
		
		rigidbody.AddForce(transform.forward * speed);
		
		// After a 2 second delay the wander velocity is re-rolled every 0.2 seconds; before that
		// the tornado drifts on the initial push.
		InvokeRepeating ("newPath", 2, 0.2f);
		
		StartCoroutine("damage");
		
		if (PlayerPref.Instance.tornadoPerkC == 1) { //perk C
			// Perk C adds a call that repeats every 2 seconds, starting after 1 second.
			InvokeRepeating("ShootBoomMiniTornado", 1, 2);
		}
	}
	
	void Update () { 
		// Rolled each frame as 0 to 99; stateDamage crits when the roll is below critChance, so
		// critChance 25 gives a 25 in 100 chance.
		rolledNumber = Random.Range(0,100);
		lifetime -= Time.deltaTime;
		
		if (lifetime <= 0) {
			StartCoroutine("destroy");
		}
		
		if (twoseconds == true && beingDestroyed == false) {
			// The velocity is overwritten each frame until the destroy coroutine sets
			// beingDestroyed.
			gameObject.rigidbody.velocity =new Vector3(newX, 0, newZ);
		}
		
		//to stop tornado spam outside arena
		if (UI.Instance.tornadoChosen == false && beingDestroyed == false) {
			StartCoroutine("destroy");
		}
	}
	
	void OnTriggerEnter (Collider collision) {
		if (collision.gameObject.tag == "arenawall") {
			StartCoroutine("destroy");
		}
	}
	
	IEnumerator destroy() {
		beingDestroyed = true;
		// Replaces the wander velocity with a steady downward one; beingDestroyed stops Update
		// from overriding it.
		gameObject.rigidbody.velocity =new Vector3(0,-10,0);
		yield return new WaitForSeconds(4);
		Destroy (gameObject);
	}
	
	void newPath() {
		// Integer Random.Range excludes the maximum, so each axis gets -20 to 24, leaning slightly
		// toward positive.
		newX = Random.Range(-20, 25);
		 newZ = Random.Range(-20, 25);
		twoseconds = true;
	}
	
	
	
	public void stateDamage() {
		if (rolledNumber < critChance) {
			// Half the tornado damage times the crit multiplier: damage 30 gives 15, and with
			// multiplier 2 the hit deals 30, sent with flag 1 and spell index 8.
			int critDamage = Mathf.RoundToInt (tornadoSpawn.Instance.damage/2) * critMultiplier;
			damageData.Add(critDamage);
			damageData.Add(1);
			damageData.Add(8);
		
			gos = GameObject.FindGameObjectsWithTag("Enemy");
			foreach (GameObject go in gos) {
				if (Vector3.Distance(transform.position, go.transform.position) < range) {
					if (go.name == "bitbot(Clone)") {
							go.GetComponent<enemyBitbot>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "boomer(Clone)") {
							go.GetComponent<enemyBoomer>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "Agressor(Clone)") {
							go.GetComponent<EnemyAgressor>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "_turretUpper") {
							go.GetComponent<turret>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "powerCore(Clone)") {
							go.GetComponent<powerCore>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "roamingball(Clone)") {
							go.GetComponent<roamingBall>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "spawnerModel") {
							go.GetComponent<enemySpawner>().AddjustCurrentHealth (damageData);
						}
				}
			}
		// Cleared so the next pass starts the list again at index 0.
		damageData.Clear();
		} else {
			// The non-crit pass deals half damage with crit flag 0.
			int normaldamge = Mathf.RoundToInt (tornadoSpawn.Instance.damage/2);
			damageData.Add(normaldamge);
			damageData.Add(0);
			damageData.Add(8);
		
			gos = GameObject.FindGameObjectsWithTag("Enemy");
			foreach (GameObject go in gos) {
				if (Vector3.Distance(transform.position, go.transform.position) < range) {
					if (go.name == "bitbot(Clone)") {
							go.GetComponent<enemyBitbot>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "boomer(Clone)") {
							go.GetComponent<enemyBoomer>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "Agressor(Clone)") {
							go.GetComponent<EnemyAgressor>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "_turretUpper") {
							go.GetComponent<turret>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "powerCore(Clone)") {
							go.GetComponent<powerCore>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "roamingball(Clone)") {
							go.GetComponent<roamingBall>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "spawnerModel") {
							go.GetComponent<enemySpawner>().AddjustCurrentHealth (damageData);
						}
				}
			}
		damageData.Clear();
		}
		
		
		//index 2 tells attack what spell is being used for knowledge
	}
	
	/// <summary>
	/// A steady pulse every second over a smaller 10 unit radius, independent of the crit roll.
	/// </summary>
	IEnumerator damage() {
		while (true) {
			damageData.Add(Mathf.RoundToInt (tornadoSpawn.Instance.damage/2));
			damageData.Add(0);
			damageData.Add(8);

			gos = GameObject.FindGameObjectsWithTag("Enemy");
			
			foreach (GameObject go in gos) {
				if (Vector3.Distance(transform.position, go.transform.position) < 10 ) {
					if (go.name == "bitbot(Clone)") {
							go.GetComponent<enemyBitbot>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "boomer(Clone)") {
							go.GetComponent<enemyBoomer>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "Agressor(Clone)") {
							go.GetComponent<EnemyAgressor>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "_turretUpper") {
							go.GetComponent<turret>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "powerCore(Clone)") {
							go.GetComponent<powerCore>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "roamingball(Clone)") {
							go.GetComponent<roamingBall>().AddjustCurrentHealth (damageData);
						}
					if (go.name == "spawnerModel") {
							go.GetComponent<enemySpawner>().AddjustCurrentHealth (damageData);
						}
				}
			}
			damageData.Clear();
			// The loop ends only when the object is destroyed, which stops the coroutine.
			yield return new WaitForSeconds(1);
		}
	}
		
}
