using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holding Fire2 channels firebreath. While the button is held it sends damage ticks around the
/// player and drains mana, and it also supplies the payloads for the chain-reaction, small-blast
/// and big-blast perks. Instance holds the copy that ran Awake most recently.
/// </summary>
public class Firebreath : MonoBehaviour {

	//- damage variable sent to enemyHP
	public int damage;
	//- for damage calculation per tick basis
	public float time;
	public static Firebreath Instance;
	//- radius for chain reaction perk
	public int chainReactionRadius;
	//- firebreathCube is instantiated under player
	public Transform firebreathCube;
	//- prefab explosions
	public Transform BigBoom;
	public Transform SmallBoom;
	//- firebreath particlesystem
	public ParticleSystem fireBreath;
	//- what firebreath manacost is
	public int manaCost;
	//- damage rolled as per crit chances
	private int rolledNumber;
	public int isCrit;

	public bool pointsShouldDealDamage;

	public bool castingFireBreath;

	public List<int> damageData;

	public List<int> chainReactionDamageData;

	public List<int> smallBlastDamageData;

	//- game objects for enemies
	public GameObject[] gos;

	//- big blast bool to prevent multiple calling
	public bool bigBlast;

	public int critMultiplier;
	public int critChance;
	public int range;

	//- length of time that firebreath is uninterrupted after firebreath startup
	public int freeCastTime;

	private bool cleared;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		chainReactionRadius = 20;
		bigBlast = false;
		time = 0f;
		range = 10;
		isCrit = 0;
		cleared = false;
		manaCost = 40;
		pointsShouldDealDamage = false;
		freeCastTime = 2;
		// UpdateSpell runs every 0.3 s. Damage, range and the crit roll that a new cast picks up
		// can therefore be up to 0.3 s old.
		InvokeRepeating("UpdateSpell", 0f, 0.3f);
	
	}
	
	// Update is called once per frame
	void Update () {

		if(castingFireBreath){
			time+=Time.deltaTime;
		}

		// The castingFireBreath guard stops a second stateDamage loop from starting. stateDamage
		// sets the flag itself before its first yield.
		if(Input.GetButtonDown("Fire2") && UI.Instance.firebreathChosen && !FireboltSpawn.Instance.increasing && !castingFireBreath){
			StartCoroutine("stateDamage");

		}

		// This check runs before the cast block below, so an empty mana pool stops the particles
		// and the damage flag in the same frame.
		if(PlayerPref.Instance.curMana < 1){
			castingFireBreath = false;
			time = 0f;
		}

		if(Input.GetButtonUp("Fire2") || !UI.Instance.firebreathChosen){
			castingFireBreath = false;
			time = 0f;
		}

		if(castingFireBreath){
			fireBreath.Play();
			if(Player.Instance.hammerOff){
				// Mana drains at manaCost per second, which is 40 from Start. Nothing drains while
				// hammerOff is false.
				PlayerPref.Instance.curMana -= Time.deltaTime * manaCost;
			}
			pointsShouldDealDamage = true;
		}
		else{
			fireBreath.Stop();
			pointsShouldDealDamage = false;
		}

		//- check for big blast

		if(UI.Instance.firebreathChosen && PlayerPref.Instance.firebreathPerkD == 1){
			// The blast fires once when health drops below half. At exactly half it neither fires
			// nor rearms. With maxHealth 100, health 49 fires, 50 does nothing and 51 rearms.
			if(PlayerPref.Instance.curHealth < Mathf.RoundToInt(PlayerPref.Instance.maxHealth / 2f) && !bigBlast){
				BigBlaster();
			}

			if(PlayerPref.Instance.curHealth > Mathf.RoundToInt(PlayerPref.Instance.maxHealth / 2f) && bigBlast){
				bigBlast = false;
			}


		}
	}

	/// <summary>
	/// Data sent to enemies
	/// </summary>
	void UpdateSpell(){
		rolledNumber = Random.Range(0, 100);

		critChance = PlayerPref.Instance.critChance;
		critMultiplier = PlayerPref.Instance.critMultiplier;


		if(PlayerPref.Instance.firebreathLevel == 1){
			//- damage level one
			if(PlayerPref.Instance.firebreathPerkB == 1){
				// With the ramp perk, damage grows linearly with the seconds held. For example,
				// baseDamage 10 at level 1 with time 1.5 gives 10*2 + 10*2*1.5 = 50, which is
				// stored as -50. Damage is always kept negative.
				damage = -Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 2f + (PlayerPref.Instance.baseDamage * 2f * time));
			}
			else{
				damage = -Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 2f);
			}

			range = 7;
			// Level 1 pairs the shorter range of 7 with a 0.25 s particle lifetime. Levels 2 and 3
			// use 10 and 0.5 s.
			fireBreath.startLifetime = 0.25f;
			critChance = PlayerPref.Instance.critChance;
			
		}
		else if(PlayerPref.Instance.firebreathLevel == 2){
			range = 10;
			fireBreath.startLifetime = 0.5f;

			//- damage level two
			if(PlayerPref.Instance.firebreathPerkB == 1){
				damage = -Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 3f + (PlayerPref.Instance.baseDamage * 3f * time));
			}
			else{
				damage = -Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 3f);
			}

			// The roll is 0 to 99, so +50 gives level 2 at least a 50% crit chance.
			critChance = PlayerPref.Instance.critChance + 50;
		}
		else if(PlayerPref.Instance.firebreathLevel == 3){
			range = 10;
			//- damage level three


			if(PlayerPref.Instance.firebreathPerkB == 1){
				damage = -Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 4f + (PlayerPref.Instance.baseDamage * 4f * time));
			}
			else{
				damage = -Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 4f);
			}
			fireBreath.startLifetime = 0.5f;
			// With +100, every roll from 0 to 99 is below critChance whenever the base chance is 0
			// or more, so level 3 always crits.
			critChance = PlayerPref.Instance.critChance + 100;
		}

		// The chain-reaction list holds three entries: amount, crit flag (1 or 0), then 0. The
		// amount is three times the tick damage, multiplied again on a crit.
		if(PlayerPref.Instance.firebreathPerkA == 1){
			chainReactionDamageData.Clear();
			if(rolledNumber < critChance){
				chainReactionDamageData.Add(damage * 3 * critMultiplier);
				chainReactionDamageData.Add(1);
				chainReactionDamageData.Add(0);
			}
			else{
				chainReactionDamageData.Add(damage * 3);
				chainReactionDamageData.Add(0);
				chainReactionDamageData.Add(0);
			}
		}

		if(PlayerPref.Instance.firebreathPerkC == 1){
			smallBlastDamageData.Clear();
			if(rolledNumber < critChance){
				smallBlastDamageData.Add(damage * critMultiplier);
				smallBlastDamageData.Add(1);
				smallBlastDamageData.Add(0);
			}
			else{
				smallBlastDamageData.Add(damage);
				smallBlastDamageData.Add(0);
				smallBlastDamageData.Add(0);
			}
		}
	}

	public IEnumerator stateDamage(){
		castingFireBreath = true;
		// The crit roll is read once, when the cast starts. Every tick of that cast is either all
		// crit or all normal.
		if(rolledNumber < critChance){
			while(castingFireBreath){
				int critDamage = damage * critMultiplier;
				damageData.Add(critDamage);
				damageData.Add(1);
				damageData.Add(4);
				Collider[] colliders = Physics.OverlapSphere(firebreathCube.position, range);
				
				
				//- sends burst of damagedata every 0.1 sec if player hold mouse button
				foreach(Collider collider in colliders){
				    collider.SendMessageUpwards ("AddjustCurrentHealth", damageData, SendMessageOptions.DontRequireReceiver);
					
				}
				
				yield return new WaitForSeconds(0.1f);
				// The list is cleared after the wait so that each send carries exactly three
				// entries. The same list object goes to every collider in the tick, and an object
				// with several colliders in range is messaged once per collider.
				damageData.Clear();
			}
		}
		//- not crit case
		else{
			while(castingFireBreath){
				damageData.Add(damage);
				damageData.Add(0);
				damageData.Add(4);
				Collider[] colliders = Physics.OverlapSphere(transform.position, range);
				
				
				//- sends burst of damagedata every 0.1 sec if player hold mouse button
				foreach(Collider collider in colliders){
				    collider.SendMessageUpwards ("AddjustCurrentHealth", damageData, SendMessageOptions.DontRequireReceiver);
					
				}
				
				yield return new WaitForSeconds(0.1f);
				damageData.Clear();
			}
		}
		
		
		
	}

	//- fireball that appears when hp is less than 50%
	public void BigBlaster(){
		
		Instantiate(BigBoom, transform.position, transform.rotation);
		bigBlast = true;
		
		Collider[] colliders = Physics.OverlapSphere(transform.position, range);
		foreach (Collider collider in colliders) {
			collider.SendMessageUpwards ("AddjustCurrentHealth", chainReactionDamageData, SendMessageOptions.DontRequireReceiver);
		}
		// The list is cleared after sending. Only UpdateSpell refills it, and only while
		// firebreathPerkA is 1, so a blast before the next refill sends an empty list.
		chainReactionDamageData.Clear();
	}
	
	/// <summary>
	/// A small blast that appears after firebreath contact with enemy
	/// </summary>
	public void SmallBlaster(){
		int blastRoll = Random.Range(0, 100);
		// Only rolls 0 to 24 out of 0 to 99 spawn the blast, which is a 25% chance per call.
		if(blastRoll < 25){
			Instantiate(SmallBoom, transform.position, transform.rotation);

			Collider[] colliders = Physics.OverlapSphere(transform.position, range);

			foreach (Collider collider in colliders) {
				collider.SendMessageUpwards ("AddjustCurrentHealth", smallBlastDamageData, SendMessageOptions.DontRequireReceiver);
			}
			smallBlastDamageData.Clear();
		}
	}

}
