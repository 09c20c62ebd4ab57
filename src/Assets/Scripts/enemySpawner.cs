/*
 * Runs one spawner enemy's life. On waking it adds itself to the arena's live-mob count. It takes
 * hits from spells through AddjustCurrentHealth, shows a floating damage number for each hit, and
 * draws its health bar while the mouse is over it. When it reaches zero health it gives out kill
 * stats, credits and XP, then destroys itself. Every hit records the spell that dealt it, so the
 * last hit decides which killing-blow counter rises and which perks fire. Callers pass a
 * three-entry list: amount, crit flag and spell index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class enemySpawner : MonoBehaviour {
	
	public Transform player;
	public Transform playerLookAt; //where to look at chas/death rey
	public Transform damageTextSpawn;
	
	public Transform powerupHP;
	public Transform powerupMANA;
	public Transform powerupXP;
	public Transform powerupSpawn;
	
	public bool meteorRange;
	
	private Transform chosenPowerup;
	public bool willDrop;
	
	public bool igniteRange;
	public bool takingIgniteDamage;
	
	public bool targeted;
	
	public Transform boom;
	public Transform chainReactionBoom;
	
	/// <summary>
	/// Holds the most recently woken spawner, because every Awake overwrites it.
	/// </summary>
	public static enemySpawner Instance;
	
	public int dropChance;
	public int rolledNumber;
	
	public int XPvalue = 10;
	public int damage = 20;
	public float cooldown = 1f;
	
	public float healthBarLength;
	
	/// <summary>
	/// These are prefab components; DisplayDamage writes the text onto them before cloning, so the
	/// clone carries the number.
	/// </summary>
	public damageText DamageText;
	public critText CritText;
	public Transform CreditText;
	public Transform XPText;
	
	public int spellTag; //this is to keep score of what is sued when destroying mobs
	//1 == firebolt, 2 == ignite, 3 == meteor, 4 == firebreath, 5 == plasma wave, 6-8 == tornadoes
	
	public GameObject[] gos;
	
	public int manaBurned; //the amount of mana this mob has burned
	
	public int attackSpeed;
	public int normalAttackSpeed= 2;
	
	/// <summary>
	/// Both adjust methods keep this between 0 and maxHealth, which lets LateUpdate test for
	/// exactly 0.
	/// </summary>
	public float curHealth;
	public int maxHealth;
	
	
	public Transform firebreathPoint;
	public int firebreathRange;
	public bool takingFirebreathDamage;
	public bool firebreathRangeBool;
	public bool takingFirebreathIgnitedPillarDamage;
	
	public bool tornado1Range;
	public bool tornado2Range;
	public bool tornado3Range;
	public bool takingTornado1Damage;
	public bool takingTornado2Damage;
	public bool takingTornado3Damage;
	
	public bool pillarRange;
	
	NavMeshAgent Navigator;
	bool rolledForStun;
	
	private List<string> enchants = new List<string>();
	public float attackTimer;
	private bool canAttack;
	
	
	private bool meteorHitOnce;
	
	
	
	
	
	public Transform enchantSpot;
	//mana burner!
	private bool isManaBurner;
	public Transform manaBurnGraphic;
	public Transform manaBurnZone;
	
	private bool isExtraSpeed;
	public Transform extraSpeedGraphic;
	public Transform slowZone;
	
	private bool isEnforcer;
	public Transform enforcerGraphic;
	public Transform damageZone;
	
	private bool isoverloaded;
	public Transform overloadedGraphic;
	
	void Awake () {
		
		// Paired with the decrement in Killed; a mob removed by the game-over branch in Update
		// never reaches Killed, so it is not subtracted.
		ArenaMaster.Instance.mobsSpawned++;
		
		canAttack = true;
		Instance = this;
		targeted = false;
		
		//meteor flags
		takingIgniteDamage = false;
		meteorRange = false;
	
		// Both lookups need objects with these tags in the scene, or reading transform on the null
		// result throws.
		player = GameObject.FindWithTag("Player").transform;
		playerLookAt = (GameObject.FindWithTag ("playerTakeDamage")).transform;
		
		//Health bar stuff
		healthBarLength = (Screen.width / 3); //length of enemy health bar in playHUD on GUI layer
		
		Navigator = transform.GetComponent<NavMeshAgent>();
		
		dropChance = 50;
		
		// Integer Random.Range excludes its upper bound, so this is 1 to 99; with dropChance 50 a
		// drop happens on 1 to 49, which is 49 of the 99 outcomes.
		rolledNumber = Random.Range(1, 100);
		
	}
	
	void Start () {
		//set player
		player = GameObject.FindWithTag("Player").transform;
		//spawn health
		maxHealth = ArenaMaster.Instance.spawnerHP;
		// Starts at full health, taken from the arena's spawner setting.
		curHealth = maxHealth;
		
		
		//firebreath spells/ves
		firebreathPoint = (GameObject.FindWithTag ("firebreathPoint")).transform;
		firebreathRange = Firebreath.Instance.range; //set firebreath range here every new mob - can be modified through upgrading
		takingFirebreathDamage = false;
		firebreathRangeBool = false;
		attackSpeed = normalAttackSpeed;
		rolledForStun = false;
		takingFirebreathIgnitedPillarDamage = false;
		
		List<Transform> PickUpList = new List<Transform>();
		
			PickUpList.Add (powerupHP);
		
		
		
		
		chosenPowerup = PickUpList[0];
	
	}
	
	void OnMouseOver(){
		targeted = true;
	}
	
	void OnMouseExit(){
		targeted = false;
	}
	
	void OnGUI() {
		if (targeted) {
			// The bar is centred horizontally, 10 pixels from the top, and labelled with the raw
			// health value.
			GUI.Box(new Rect((Screen.width / 2) - (healthBarLength / 2), 10, healthBarLength, 20), curHealth + "", UI.Instance.enemyHealthbar);
		}
	}
	
	void Update () {
		if (UI.Instance.gameOverScreen == true) {
			// Removal here skips Killed, so no rewards or kill counts are given.
			Destroy(gameObject);
		}
	
		// Screen.width / 3 is integer division, then the result is scaled by the health fraction:
		// width 1200, maxHealth 100 and curHealth 50 give 400 / 2 = 200. At 0 health the float
		// divide gives infinity, so the length becomes 0.
		healthBarLength = (Screen.width / 3) / (maxHealth / curHealth); //length of enemy health bar in playHUD on GUI layer
		
		// The roll is fixed at Awake, so this gives the same answer every frame.
		if (rolledNumber < dropChance) {
				willDrop = true;
		} 
	}
	
	void LateUpdate () {
		// An exact comparison works because the adjust methods clamp overkill to 0.
		if (curHealth == 0) {
			StartCoroutine("Killed");
		} 
	}
	
	/// <summary>
	/// Negative amounts damage and positive ones heal. For example, curHealth 15 and amount -20
	/// gives -5, which is clamped to 0, and the popup shows 20. The spell index is stored last, so
	/// the final hit decides the killing-blow credit.
	/// </summary>
	public void AddjustCurrentHealth (List <int> damageData)  { //damagedata 0 == amount 1 == crit 0/1 2 == spell
		
		
		curHealth += damageData[0];
		
		if (curHealth < 0) {
			curHealth = 0;
		}
		
		if (curHealth > maxHealth) {
			curHealth = maxHealth;
		}
		
		DisplayDamage (damageData[0], damageData[1]);
		
		spellTag = damageData[2];
		
	}
	
	
	/// <summary>
	/// The amount is negated for display, so -20 shows as 20; critBinary 0 picks the plain text
	/// prefab and any other value picks the crit one.
	/// </summary>
	void DisplayDamage (int damage, int critBinary) {
		if (critBinary == 0) { //no crit
			DamageText.damage = -damage + "";
			Instantiate(DamageText, damageTextSpawn.position, damageTextSpawn.rotation);
		} else { //crit
			CritText.damage = -damage + "";
			Instantiate(CritText, damageTextSpawn.position, damageTextSpawn.rotation);
		}
	}
	
	
	
	
	
	/// <summary>
	/// Uses the same clamp and popup as AddjustCurrentHealth, but the spell index is fixed at 6, so
	/// kills through here count as tornado kills and buff tornado1 when a tornado perk is owned.
	/// </summary>
	public void AddjustCurrentHealthTornado (int damage, int crit) { //for tornadoes
		
		
		curHealth += damage;
		
		if (curHealth < 0) {
			curHealth = 0;
		}
		
		if (curHealth > maxHealth) {
			curHealth = maxHealth;
		}
		
		spellTag = 6;
		
		DisplayDamage (damage, crit);
		
	}
	
	/// <summary>
	/// Settles the kill in one frame. It credits the killing-blow counter for spellTag, fires perk
	/// effects, releases the live-mob count, may drop the powerup, and spawns the explosion and
	/// reward texts before destroying the mob. Tornado perk A wins over perk B when both are owned.
	/// </summary>
	IEnumerator Killed() {
		
		if (spellTag == 1) {
			PlayerPref.Instance.fireboltKillingBlow += 1;
		} else if (spellTag == 2) {
			PlayerPref.Instance.igniteKillingBlow += 1;
		} else if (spellTag == 3) {
			PlayerPref.Instance.meteorKillingBlow += 1;
		} else if (spellTag == 4) {
			PlayerPref.Instance.firebreathKillingBlow += 1;
				//perk a complete
				if (PlayerPref.Instance.firebreathPerkA == 1) {
					// Only a firebreath kill with perk A sends area damage to nearby enemies.
					ChainReaction ();
				}
		} else if (spellTag == 5) {
			PlayerPref.Instance.plasmaKillingBlow += 1;
		} else if (spellTag == 6) {
			PlayerPref.Instance.tornadoKillingBlow += 1;
				if (PlayerPref.Instance.tornadoPerkA == 1) {
					tornado1.Instance.buffTIme();
				} else if (PlayerPref.Instance.tornadoPerkB == 1) {
					tornado1.Instance.buffSize();
				}
		} else if (spellTag == 7) {
			PlayerPref.Instance.tornadoKillingBlow += 1;
				if (PlayerPref.Instance.tornadoPerkA == 1) {
					tornado2.Instance.buffTIme();
				} else if (PlayerPref.Instance.tornadoPerkB == 1) {
					tornado2.Instance.buffSize();
				}
		} else if (spellTag == 8) {
			PlayerPref.Instance.tornadoKillingBlow += 1;
				if (PlayerPref.Instance.tornadoPerkA == 1) {
					tornado3.Instance.buffTIme();
				} else if (PlayerPref.Instance.tornadoPerkB == 1) {
					tornado3.Instance.buffSize();
				}
		}
		
		ArenaMaster.Instance.mobsSpawned--;
		
		if (willDrop) {
			// chosenPowerup is set in Start from the first entry of the pickup list.
			Instantiate(chosenPowerup, powerupSpawn.position, powerupSpawn.rotation);
		} 
		
		Instantiate(boom, transform.position, transform.rotation);
		
		//enchants
		if (isManaBurner) {
			if (pillarRange == true && PlayerPref.Instance.pillarNegationLevel == 1) {
			} else if (meltdownSpell.Instance.meltdownActive == true && PlayerPref.Instance.meltdownNegateLevel == 1) {
			} else {
				Instantiate(manaBurnZone, powerupSpawn.position, powerupSpawn.rotation);
			}
		}
		
		if (isExtraSpeed) {
			if (pillarRange == true && PlayerPref.Instance.pillarNegationLevel == 1) {
			} else if (meltdownSpell.Instance.meltdownActive == true && PlayerPref.Instance.meltdownNegateLevel == 1) {
			} else {
				Instantiate(slowZone, powerupSpawn.position, powerupSpawn.rotation);
			}
		}
		
		if (isEnforcer) {
			if (pillarRange == true && PlayerPref.Instance.pillarNegationLevel == 1) {
			} else if (meltdownSpell.Instance.meltdownActive == true && PlayerPref.Instance.meltdownNegateLevel == 1) {
			} else {
				Instantiate(damageZone, powerupSpawn.position, powerupSpawn.rotation);
			}
		}
		
		// Rewards come from arena-wide spawner values, not from this mob's XPvalue field.
		UI.Instance.killCount += 1;
		Instantiate(CreditText, transform.position, transform.rotation);
		Instantiate(XPText, transform.position, transform.rotation);
		PlayerPref.Instance.credits += ArenaMaster.Instance.spawnerCreditValue;
		PlayerPref.Instance.curXP += Mathf.RoundToInt(ArenaMaster.Instance.SpawnerXPvalue);
		Destroy(gameObject);
		
		yield return new WaitForSeconds(1);
	}
	
	void Unparent () { //create fake explode by putting all childed objects on trail scripts and boxcolliders/rigidbodies
		foreach (Transform child in transform) {
			child.parent = null;
			child.gameObject.AddComponent("trail");
			child.gameObject.AddComponent("BoxCollider");
			child.gameObject.AddComponent("Rigidbody");
		}
		Destroy (gameObject, 5);
	}
	
	
	/// <summary>
	/// Finds every Enemy-tagged object closer than Firebreath's chainReactionRadius and applies the
	/// chain reaction damage list to it. The component to call is chosen by the object's exact
	/// name, so an enemy whose name matches none of these takes no damage.
	/// </summary>
	void ChainReaction () {
		gos = GameObject.FindGameObjectsWithTag("Enemy");
        // firebreath aoe
        foreach (GameObject go in gos) {
            if (Vector3.Distance(transform.position, go.transform.position) < Firebreath.Instance.chainReactionRadius) {
                if (go.name == "bitbot(Clone)") {
                        go.GetComponent<enemyBitbot>().AddjustCurrentHealth(Firebreath.Instance.chainReactionDamageData);
                    }
                if (go.name == "boomer(Clone)") {
                        go.GetComponent<enemyBoomer>().AddjustCurrentHealth(Firebreath.Instance.chainReactionDamageData);
                    }
                if (go.name == "Agressor(Clone)") {
                        go.GetComponent<EnemyAgressor>().AddjustCurrentHealth (Firebreath.Instance.chainReactionDamageData);
                    }
                if (go.name == "_turretUpper") {
                        go.GetComponent<turret>().AddjustCurrentHealth (Firebreath.Instance.chainReactionDamageData);
                    }
                if (go.name == "powerCore(Clone)") {
                        go.GetComponent<powerCore>().AddjustCurrentHealth (Firebreath.Instance.chainReactionDamageData);
                    }
                if (go.name == "roamingball(Clone)") {
                        go.GetComponent<roamingBall>().AddjustCurrentHealth (Firebreath.Instance.chainReactionDamageData);
                    }
                if (go.name == "spawnerModel") {
                        go.GetComponent<enemySpawner>().AddjustCurrentHealth (Firebreath.Instance.chainReactionDamageData);
                    }
            }
        }
        // The chain explosion effect spawns even when no enemy is in range.
        Instantiate(chainReactionBoom, transform.position, transform.rotation);
	}
}
