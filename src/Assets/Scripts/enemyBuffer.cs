/*
 * Runs a simpler enemy that takes damage from nearby spells by checking distances each frame.
 * Within 20 units of the player while ignite is on, it loses 5 health per second. Within
 * firebreathRange of the firebreath point during a cast, it loses 3 every 0.1 seconds. A finished
 * meteor within 20 units costs 20 once. Attack only cycles a two-second cooldown. At 0 health,
 * Killed removes the enemy, may spawn one of three powerups, and updates the counts and XP.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class enemyBuffer : MonoBehaviour {
	
	public Transform player;
	public Transform damageTextSpawn;
	public Transform powerupHP;
	public Transform powerupMANA;
	public Transform powerupXP;
	public Transform powerupSpawn;
	public bool meteorRange = false;

	private Transform chosenPowerup;
	
	public bool willDrop = false;	//Checked on DEATH
	public int dropChance;
	public int rolledNumber;
	public bool igniteRange = false;
	public bool takingIgniteDamage = false;
	public bool targeted = false;
	public ParticleSystem boom;
	public static enemyBuffer Instance;

	public float healthBarLength;
	public TextMesh DamageText;
	public Transform firebreathPoint;
	public int firebreathRange;

	public bool takingFirebreathDamage = false;
	public bool firebreathRangeBool = false;
	public float attackTimer;
	private bool canAttack;
	private bool meteorHitOnce = false;

	public int maxHealth = 15;
	public int XPvalue = 10;

	public int damage = -5;	//cannot be 0
	public float curHealth = 15; //cannot be 0
	public float cooldown = 1.0f; //cannot be 0

	void Awake() {
		ArenaMaster.Instance.mobsSpawned++;
		canAttack = true;
		Instance = this;
		targeted = false;
		takingIgniteDamage = false;
		meteorRange = false;
		player = GameObject.FindWithTag("Player").transform;
		healthBarLength = Screen.width / 3;
		dropChance = 50;
		// Gives 1 to 99; against a dropChance of 50, 49 of 99 rolls drop.
		rolledNumber = Random.Range(1, 100);

	}

	// Use this for initialization
	void Start () 
	{
		firebreathPoint = GameObject.FindWithTag("firebreathPoint").transform;
		takingFirebreathDamage = false;
		firebreathRangeBool = false;
		firebreathRange = 7;
	}


	void OnMouseOver()
	{
		targeted = true;
	}
	
	
	void OnMouseExit()
	{
		targeted = false;
	}
	
	
	void OnGUI() 
	{
		if (targeted) 
		{
			GUI.Box(new Rect(Screen.width - healthBarLength, 10f, healthBarLength, 20f),curHealth + "/" + maxHealth);
		}
	}
	
	void Update() {
		healthBarLength = Screen.width / 3 / (maxHealth / curHealth);

		if (Vector3.Distance(transform.position, player.position) < 7.0f && canAttack)
		{
			StartCoroutine("Attack");
		}


		firebreathRangeBool = Vector3.Distance(firebreathPoint.position, transform.position) < firebreathRange;

		igniteRange = Vector3.Distance(transform.position, player.position) < 20.0f;
		
		// takingIgniteDamage stays true through the one-second wait, limiting ignite to one tick
		// per second.
		if(igniteRange && Ignite.Instance.igniteOn && !takingIgniteDamage)
		{
			StartCoroutine("takeIgniteDamage");
		}

		// LateUpdate updates meteorRange and resets meteorHitOnce while a meteor is present; the
		// 20 damage lands on the first frame after the meteor is gone, if the enemy was in range.
		if (meteorRange && !MeteorSpawn.Instance.meteorPresent && !meteorHitOnce) {
			AddjustCurrentHealth(-20);
			meteorHitOnce = true;
		}

		if (rolledNumber < dropChance)
			willDrop = true;

		if (Firebreath.Instance.castingFireBreath && firebreathRangeBool && !takingFirebreathDamage)
		{
			StartCoroutine("takeFirebreathDamage");
		}
	}
	
	void LateUpdate() 
	{
		// Clamping in AddjustCurrentHealth makes exactly 0 reachable.
		if (curHealth == 0) 
		{
			Killed();
		}

		if (MeteorSpawn.Instance.meteorPresent) {
			meteorHitOnce = false;
			Transform meteorTransform = GameObject.FindWithTag("meteorImpact").transform;
			
			meteorRange = Vector3.Distance(transform.position, meteorTransform.position) < 20.0f;
		}
	}

	IEnumerator Attack() {
		canAttack = false;

		yield return new WaitForSeconds(2.0f);
		canAttack = true;

	}
	
	public void AddjustCurrentHealth(int adj) 
	{
		curHealth += adj;
		
		if (curHealth < 0)
			curHealth = 0;
		
		if (curHealth > maxHealth)
			curHealth = maxHealth;

		DisplayDamage(adj);
	}

	private void DisplayDamage(int damage) {
		TextMesh spawnedText = (TextMesh)Instantiate(DamageText, damageTextSpawn.position, damageTextSpawn.rotation);
		// Shows the negated change, so -5 displays as "5".
		spawnedText.text = (-damage).ToString();
	}
	
	private void Killed() 
	{
		// Destroy is deferred to the end of the frame, so the rest of Killed still runs.
		Destroy(gameObject);

		if (willDrop) {
			List<Transform> powerups = new List<Transform>();
			powerups.Add(powerupHP);
			powerups.Add(powerupMANA);
			powerups.Add(powerupXP);
			// The int Random.Range excludes 3, so each powerup has an equal chance; with no drop,
			// chosenPowerup stays null and nothing spawns.
			chosenPowerup = powerups[Random.Range(0, 3)];
		}

		// Spawn the powerup
		Instantiate(boom, transform.position, transform.rotation);
		if (chosenPowerup != null)
			Instantiate(chosenPowerup, powerupSpawn.position, powerupSpawn.rotation);

		ArenaMaster.Instance.mobsSpawned--;
		UI.Instance.killCount++;
		PlayerPref.Instance.curXP += XPvalue;
	}

	IEnumerator takeIgniteDamage() {
		takingIgniteDamage = true;
		AddjustCurrentHealth(-5);

		yield return new WaitForSeconds(1.0f);
		takingIgniteDamage = false;

	}

	IEnumerator takeFirebreathDamage() {
		takingFirebreathDamage = true;
		AddjustCurrentHealth(-3);
		
		// Ticks every 0.1 seconds, so 3 per tick is 30 health per second.
		yield return new WaitForSeconds(0.1f);
		takingFirebreathDamage = false;
	}
}
