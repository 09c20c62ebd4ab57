/*
 * Ignite spell: a cast pins a ground plane under the player, and while igniteOn is true
 * FixedUpdate counts a five-second duration down and keeps restarting IgniteDamage, whose branch
 * depends on the ignite perks. Three repeating rerolls refresh, once a second, the three-int lists
 * (damage, crit flag, 2) that are sent to colliders in range through SendMessageUpwards.
 * IgniteAnimation spawns the plane, takes mana and, without perk C or D, spawns lightning bolts
 * until the countdown clears igniteOn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Ignite : MonoBehaviour {

	public Collider[] IgniteColliders;
	public Transform pentaPlane;
	public ParticleSystem ignite;
	public int MAXDURATION;
	public int range;
	public float duration;
	public int manaCost;
	public bool canCastIgnite;
	public bool igniteOn;
	public static Ignite Instance;
	public List<int> igniteSmallBoomDamageData = new List<int>();
	public List<int> igniteBigBoomDamageData = new List<int>();
	public List<int> igniteDamageData = new List<int>();
	public Transform bolt;
	private Vector3 planePosition;
	public GameObject[] gos;
	private int critDamage;
	private bool castingIgnite;
	public Transform spawnBomb;
	public Transform smallBoom;
	public Transform bigBoom;
	public Transform igniteBomb;
	public int damage;
	private float meteorPause;
	public float pulseRate;

	void Awake(){
		Instance = this;
		ignite.Stop();
	}
	// Use this for initialization
	void Start () {
		manaCost = 20;
		MAXDURATION = 5;
		duration = MAXDURATION;
		pulseRate = 0.5f;
		// Each reroll runs at once and then every second, so the lists are filled before any pulse
		// and one crit roll holds for up to a second.
		InvokeRepeating("RerollSmallBoom", 0f, 1f);
		InvokeRepeating("RerollIgniteDamage", 0f, 1f);
		InvokeRepeating("RerollBigBoom", 0f, 1f);
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(GameObject.Find("ignitePentaPlane(Clone)") != null){
			Transform plane = GameObject.Find("ignitePentaPlane(Clone)").transform;
			// planePosition comes from FixedUpdate as the player's x and z at height -1.1, so the
			// plane follows the player.
			plane.position = planePosition;

			if(PlayerPref.Instance.ignitePerkC == 1){
				// With perk C the plane widens by 0.3 per second on x and z, about 0.27 over the
				// 0.9 seconds of blasts in IgniteDamage.
				plane.localScale += new Vector3(0.3f, 0f, 0.3f) * Time.deltaTime;
			}

		}

		


	}

	void FixedUpdate(){
		planePosition = new Vector3(transform.position.x, -1.1f, transform.position.z);
		
		
		
		// Level 1 waits 0.5 s between bolts, level 2 0.4 s, any other level 0.3 s.
		if(PlayerPref.Instance.igniteLevel == 1){
			meteorPause = 0.5f;
		}
		else if(PlayerPref.Instance.igniteLevel == 2){
			meteorPause = 0.4f;
		}
		else{
			meteorPause = 0.3f;
		}

		//- if meteor is on, otherwise do not tick, reset instead
		if(igniteOn){
			if(!castingIgnite){
				// IgniteDamage sets castingIgnite before its first yield, so a new run starts only
				// after the previous one ends.
				StartCoroutine("IgniteDamage");
			}
			// In FixedUpdate Time.deltaTime is the fixed step, so MAXDURATION 5 ends ignite after
			// about five seconds.
			duration -= Time.deltaTime;
		}
		else{
			duration = MAXDURATION;
		}
		//- reset bool
		if(duration <= 0){
			// Clearing igniteOn also ends IgniteAnimation's bolt loop, which tests it each pass.
			igniteOn = false;
		}
		


	}

	/// <summary>
	/// Spawns the plane unless perk D is owned, takes a flat manaCost when hammerOff is true and
	/// sets igniteOn. With perk C or D nothing more happens here; perk C is tested first, so it
	/// wins if both are set.
	/// </summary>
	IEnumerator IgniteAnimation(){
		//- when firing meteor from this hero
		//- turn off to see the performance without plane
		if(PlayerPref.Instance.ignitePerkD == 0){
			Transform plane = Instantiate(pentaPlane, transform.position, transform.rotation) as Transform;
		}

		//- deduct mana first
		if(Player.Instance.hammerOff){
			PlayerPref.Instance.curMana -= manaCost;
		}

		if(PlayerPref.Instance.ignitePerkC == 1){
			igniteOn = true;
		}
		else if(PlayerPref.Instance.ignitePerkD == 1){
			igniteOn = true;
		}
		else{
			ignite.Play();
			
	
			igniteOn = true;
			int rolledNumber = Random.Range(0, 100);
			

			// Indices 0 to 16 are picked, since int Random.Range excludes the max, so at least 17
			// objects tagged ignitepoint are needed.
			GameObject[] ignitePoints = GameObject.FindGameObjectsWithTag("ignitepoint");

			// Level 2 with 0.4 s pauses spawns about 13 bolts in five seconds.
			while(duration > 0f && igniteOn){
				int randomSpot = Random.Range(0,17);
				int randomSpot2 = Random.Range(0,17);
				
				
				GameObject chosenPoint = ignitePoints[randomSpot];
				GameObject chosenPoint2 = ignitePoints[randomSpot2];
				
				//- create lightning when ignite on
				Instantiate(bolt, chosenPoint.transform.position, chosenPoint.transform.rotation);
				if(PlayerPref.Instance.igniteLevel == 3){
					Instantiate(bolt, chosenPoint2.transform.position, chosenPoint2.transform.rotation);
				}



				yield return new WaitForSeconds(meteorPause);
			}
			ignite.Stop();


			//- destroy the plane
			if(GameObject.Find("ignitePentaPlane(Clone)") != null){
				Transform plane = GameObject.Find("ignitePentaPlane(Clone)").transform;
				Destroy(plane.gameObject);
			}
			//- end line for ignite
			igniteOn = false;
		}
		
		

		

	}

	IEnumerator IgniteDamage(){
		// Perk C: three blasts 0.3 s apart, each sending the small-boom list to colliders within
		// range and spawning smallBoom, then the plane is destroyed and ignite ends.
		if(PlayerPref.Instance.ignitePerkC == 1){
			castingIgnite = true;
			Transform plane = GameObject.Find("ignitePentaPlane(Clone)").transform;


			
			for(int blastCount = 0; blastCount < 3; blastCount++){
				
				//- small boom Ids are stored in Ignite
				Collider[] colliders = Physics.OverlapSphere(transform.position, range);
				foreach (Collider collider in colliders) {
					collider.SendMessageUpwards ("AddjustCurrentHealth", igniteSmallBoomDamageData, SendMessageOptions.DontRequireReceiver);

				}
				//- instantiate small boom
				Instantiate(smallBoom, transform.position, transform.rotation);
				yield return new WaitForSeconds(0.3f);

			}
			//- destroy the plane
			Destroy(plane.gameObject);
			igniteOn = false;
			castingIgnite = false;
		}
		else if(PlayerPref.Instance.ignitePerkD == 1){
			// Perk D: one igniteBomb at height 2 above spawnBomb, and ignite ends in the same
			// call.
			castingIgnite = true;
			Instantiate(igniteBomb, new Vector3(spawnBomb.position.x, 2f, spawnBomb.position.z), spawnBomb.rotation);
			igniteOn = false;
			castingIgnite = false;
		}
		else{
			castingIgnite = true;
			// Default: one pulse of igniteDamageData; colliders with no AddjustCurrentHealth
			// receiver are skipped.
			IgniteColliders = Physics.OverlapSphere(transform.position, range);
			foreach (Collider collider in IgniteColliders) {
				collider.SendMessageUpwards ("AddjustCurrentHealth", igniteDamageData, SendMessageOptions.DontRequireReceiver);
			}
			// Holding castingIgnite for 0.1 s limits pulses to about ten per second.
			yield return new WaitForSeconds(0.1f);
			castingIgnite = false;
		}
	}

	private void RerollIgniteDamage(){
		if(PlayerPref.Instance.igniteLevel == 1){
			// Range is 20, 25 or 30 by level; other levels keep the last value.
			range = 20;
		}
		if(PlayerPref.Instance.igniteLevel == 2){
			range = 25;
		}
		if(PlayerPref.Instance.igniteLevel == 3){
			range = 30;
		}

		if(igniteDamageData.Count > 0){
			igniteDamageData.Clear();
		}

		// With critChance 30, rolls 0 to 29 crit, so 30 percent.
		int rolledNumber = Random.Range(0, 100);
		if(rolledNumber < PlayerPref.Instance.critChance){
			// Damage -5 with multiplier 2 gives -10 and flag 1, otherwise -5 and flag 0.
			critDamage = damage * PlayerPref.Instance.critMultiplier;
			igniteDamageData.Add(critDamage);
			igniteDamageData.Add(1);
			igniteDamageData.Add(2);
		}
		else{
			igniteDamageData.Add(damage);
			igniteDamageData.Add(0);
			igniteDamageData.Add(2);
		}

		

	}

	/// <summary>
	/// Normal is damage times 2, crit damage times 3 times critMultiplier: -5 with multiplier 2
	/// gives -10 or -30.
	/// </summary>
	private void RerollSmallBoom(){
		if(igniteSmallBoomDamageData.Count > 0){
			igniteSmallBoomDamageData.Clear();
		}

		int rolledNumber = Random.Range(0, 100);
		if(rolledNumber < PlayerPref.Instance.critChance){
			critDamage = damage * 3 * PlayerPref.Instance.critMultiplier;
			igniteSmallBoomDamageData.Add(critDamage);
			igniteSmallBoomDamageData.Add(1);
			igniteSmallBoomDamageData.Add(2);
		}
		else{
			igniteSmallBoomDamageData.Add(damage * 2);
			igniteSmallBoomDamageData.Add(0);
			igniteSmallBoomDamageData.Add(2);
		}

		
		
	}
	
	/// <summary>
	/// Damage times 6, times critMultiplier on a crit: -5 with multiplier 2 gives -30 or -60.
	/// </summary>
	private void RerollBigBoom(){
		if(igniteBigBoomDamageData.Count > 0){
			igniteBigBoomDamageData.Clear();
		}

		int rolledNumber = Random.Range(0, 100);
		if(rolledNumber < PlayerPref.Instance.critChance){
			critDamage = damage * 6 * PlayerPref.Instance.critMultiplier;
			igniteBigBoomDamageData.Add(critDamage);
			igniteBigBoomDamageData.Add(1);
			igniteBigBoomDamageData.Add(2);
		}
		else{
			igniteBigBoomDamageData.Add(damage * 6);
			igniteBigBoomDamageData.Add(0);
			igniteBigBoomDamageData.Add(2);
		}

		
		
	}

	/// <summary>
	/// Hits Enemy-tagged objects within 15 units, picking the component by exact object name; other
	/// names get nothing. The cleared list stays empty until the next reroll.
	/// </summary>
	private void SmallBoom(){
		gos = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (GameObject go in gos){
			float tempDistance = Vector3.Distance(transform.position, go.transform.position);
			if(tempDistance < 15f){
				if(go.name == "bitbot(Clone)"){
					enemyBitbot currentEnemy = go.GetComponent<enemyBitbot>();
					currentEnemy.AddjustCurrentHealth(igniteSmallBoomDamageData);
				}

				if(go.name == "boomer(Clone)"){
					enemyBoomer currentEnemy = go.GetComponent<enemyBoomer>();
					currentEnemy.AddjustCurrentHealth(igniteSmallBoomDamageData);
				}

				if(go.name == "Agressor(Clone)"){
					EnemyAgressor currentEnemy = go.GetComponent<EnemyAgressor>();
					currentEnemy.AddjustCurrentHealth(igniteSmallBoomDamageData);
				}

				if(go.name == "_turretUpper"){
					turret currentEnemy = go.GetComponent<turret>();
					currentEnemy.AddjustCurrentHealth(igniteSmallBoomDamageData);
				}

				if(go.name == "powerCore(Clone)"){
					powerCore currentEnemy = go.GetComponent<powerCore>();
					currentEnemy.AddjustCurrentHealth(igniteSmallBoomDamageData);
				}

				if(go.name == "roamingball(Clone)"){
					roamingBall currentEnemy = go.GetComponent<roamingBall>();
					currentEnemy.AddjustCurrentHealth(igniteSmallBoomDamageData);
				}

				if(go.name == "spawnerModel"){
					enemySpawner currentEnemy = go.GetComponent<enemySpawner>();
					currentEnemy.AddjustCurrentHealth(igniteSmallBoomDamageData);
				}

				if(go.name == "Tank(Clone)"){
					EnemyTank currentEnemy = go.GetComponent<EnemyTank>();
					currentEnemy.AddjustCurrentHealth(igniteSmallBoomDamageData);
				}
			}
		}
		igniteSmallBoomDamageData.Clear();
	}

	private void BigBoom(){
		gos = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (GameObject go in gos){
			float tempDistance = Vector3.Distance(transform.position, go.transform.position);
			if(tempDistance < 15f){


				if(go.name == "bitbot(Clone)"){
					enemyBitbot currentEnemy = go.GetComponent<enemyBitbot>();
					currentEnemy.AddjustCurrentHealth(igniteBigBoomDamageData);
				}

				if(go.name == "boomer(Clone)"){
					enemyBoomer currentEnemy = go.GetComponent<enemyBoomer>();
					currentEnemy.AddjustCurrentHealth(igniteBigBoomDamageData);
				}

				if(go.name == "Agressor(Clone)"){
					EnemyAgressor currentEnemy = go.GetComponent<EnemyAgressor>();
					currentEnemy.AddjustCurrentHealth(igniteBigBoomDamageData);
				}

				if(go.name == "_turretUpper"){
					turret currentEnemy = go.GetComponent<turret>();
					currentEnemy.AddjustCurrentHealth(igniteBigBoomDamageData);
				}

				if(go.name == "powerCore(Clone)"){
					powerCore currentEnemy = go.GetComponent<powerCore>();
					currentEnemy.AddjustCurrentHealth(igniteBigBoomDamageData);
				}

				if(go.name == "roamingball(Clone)"){
					roamingBall currentEnemy = go.GetComponent<roamingBall>();
					currentEnemy.AddjustCurrentHealth(igniteBigBoomDamageData);
				}

				if(go.name == "spawnerModel"){
					enemySpawner currentEnemy = go.GetComponent<enemySpawner>();
					currentEnemy.AddjustCurrentHealth(igniteBigBoomDamageData);
				}

				if(go.name == "Tank(Clone)"){
					EnemyTank currentEnemy = go.GetComponent<EnemyTank>();
					currentEnemy.AddjustCurrentHealth(igniteBigBoomDamageData);
				}
			}
		}
		igniteBigBoomDamageData.Clear();
	}

	

}
