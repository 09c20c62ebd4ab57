/*
 * Drives one melee enemy from spawn to death. Awake pulls damage, health and drop chance from the
 * arena's shared settings and picks the target: the object named "Objective" on level 2, otherwise
 * the player's damage receiver. Update faces the target, attacks through a cooldown coroutine
 * within 7 units, and counts down stuns. Spells reach the enemy through the AddjustCurrentHealth
 * methods, which clamp health and record the last spell tag. When LateUpdate sees 0 health, Killed
 * pays out bonuses keyed by that tag, may drop a powerup, grants XP and detaches the children
 * before destroying the enemy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


public class EnemyAgressor : MonoBehaviour {
	
	public ParticleSystem PS;
	public float willActivateWeaponRoll;
	private bool willActivateWeapon;
	/// <summary>
	/// Seconds of stun left; Update treats the enemy as stunned while this is 0 or more and counts
	/// it down each frame.
	/// </summary>
	private float stunTime;
	public Transform stunEffect;
	public Transform agressorModel;
	public Transform player;
	public Transform playerLookAt;
	public Transform damageTextSpawn;
	public Transform powerupHP;
	public Transform powerupMANA;
	public Transform powerupXP;
	public Transform powerupSpawn;
	public bool meteorRange = false;
	
	private Transform chosenPowerup;
	
	public bool willDrop = false;	//Checked on DEATH
	/// <summary>
	/// Threshold for the drop roll; a drop happens when rolledNumber is below it.
	/// </summary>
	public int dropChance;
	public int rolledNumber;
	public bool igniteRange = false;
	public bool takingIgniteDamage = false;
	public bool targeted = false;
	public Transform boom;
	public Transform chainReactionBoom;
	public static EnemyAgressor Instance;

	public float healthBarLength;
	public damageText DamageText;
	public critText CritText;
	public Transform CreditText;
	public Transform XPText;
	/// <summary>
	/// Last spell that changed health, read by Killed to choose kill bonuses; it stays -1 until a
	/// tagged hit arrives.
	/// </summary>
	public int spellTag = -1;

	public GameObject[] gos;
	/// <summary>
	/// While true, health changes are ignored and "Immune" is shown instead.
	/// </summary>
	public bool sentryRange;
	/// <summary>
	/// Seconds Attack waits before the next attack is allowed; Start sets it to normalAttackSpeed.
	/// </summary>
	public int attackSpeed;
	public float curHealth;
	public int maxHealth;
	public int normalAttackSpeed = 2;
	public int slowedSpeed1 = 10;
	public int slowedSpeed2 = 5;
	public int maxSpeed = 20;
	public int damage;
	public int stunMoveSpeed;
	public int stunAttckSpeed;
	public Transform firebreathPoint;
	public int firebreathRange;
	
	public bool takingFirebreathDamage = false;
	public bool firebreathRangeBool = false;
	public bool takingFirebreathIgnitedPillarDamage = false;

	public bool tornado1Range = false;
	public bool tornado2Range = false;
	public bool tornado3Range = false;

	public bool takingTornado1Damage = false;
	public bool takingTornado2Damage = false;
	public bool takingTornado3Damage = false;

	public bool pillarRange = false;

	private NavMeshAgent Navigator;
	private bool rolledForStun;
	public float attackTimer;
	private bool canAttack;
	public bool stunned;
	private bool meteorHitOnce = false;

	public Transform enchantSpot;
	public int numberOfEnchants = 0;
	private List<string> enchants = new List<string>();

	private bool isManaBurner = false;
	public Transform manaBurnGraphic;
	public Transform manaBurnZone;
	public int manaBurned = 20;

	private bool isExtraSpeed = false;
	public Transform extraSpeedGraphic;
	public Transform slowZone;

	private bool isEnforcer = false;
	public Transform enforcerGraphic;
	public Transform damageZone;

	private bool isMineLayer = false;
	public Transform overloadedGraphic;
	private bool isoverloaded = false;
	public Transform MineLayerGraphic;
	public Transform mine;

	public float cooldown = 1.0f; //cannot be 0
		
	void Awake() {
		// Counted up here and down in Killed, so the arena's mob count includes this enemy for its
		// whole life.
		ArenaMaster.Instance.mobsSpawned++;

		damage = ArenaMaster.Instance.agressorDmg;
		maxHealth = ArenaMaster.Instance.agressorHP;
		curHealth = maxHealth;

		canAttack = true;
		Instance = this;
		targeted = false;
		takingIgniteDamage = false;
		meteorRange = false;

		// On level 2 enemies head for the objective instead of the player, and Attack damages it
		// through defenseObjective to match.
		if (Application.loadedLevel == 2) {
			player = GameObject.Find("Objective").transform;
		} else {
			player = GameObject.FindWithTag("playerTakeDamage").transform;
		}

		
		healthBarLength = Screen.width / 3;
		Navigator = transform.GetComponent<NavMeshAgent>();
		dropChance = ArenaMaster.Instance.chanceToDropPowerup;
		// Random.Range with int bounds excludes the upper one, so this gives 1 to 99; with
		// dropChance 30, rolls 1 to 29 drop, which is 29 of 99.
		rolledNumber = Random.Range(1, 100);
	}

	// Use this for initialization
	void Start () 
	{
		sentryRange = false;
		numberOfEnchants = 0;
		firebreathPoint = GameObject.FindWithTag("firebreathPoint").transform;
		firebreathRange = Firebreath.Instance.range;
		takingFirebreathDamage = false;
		firebreathRangeBool = false;
		attackSpeed = normalAttackSpeed;
		rolledForStun = false;
		takingFirebreathIgnitedPillarDamage = false;
		// The int overload gives 0 to 99; the weapon is armed when the roll is below the sword
		// chance, so a chance of 25 arms it on 25 of 100 rolls.
		willActivateWeaponRoll = Random.Range(0,100);

		if (willActivateWeaponRoll < PlayerPref.Instance.chanceToActivateSword)
			willActivateWeapon = true;
		else
			willActivateWeapon = false;

		// Only the HP powerup is added, so chosenPowerup is always powerupHP.
		List<Transform> powerups = new List<Transform>();
		powerups.Add(powerupHP);
		chosenPowerup = powerups[0];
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
			// The box is centred horizontally at the top of the screen and shows the raw current
			// health.
			GUI.Box(new Rect((Screen.width / 2) - (healthBarLength / 2), 10f, healthBarLength, 20f),curHealth + "", UI.Instance.enemyHealthbar);
		}
	}
	
	void Update() {

		if (UI.Instance.gameOverScreen)
			Destroy(gameObject);

		if (!stunned) {
			transform.LookAt(player);
			Quaternion agressorRotation = Quaternion.LookRotation(player.position - transform.position, Vector3.up);
			
			Navigator.speed = maxSpeed;
			
			// Attack clears canAttack at once and restores it after attackSpeed seconds, so only
			// one attack runs per cooldown.
			if (Vector3.Distance(transform.position, player.position) < 7.0f && canAttack) {
				StartCoroutine("Attack");
			}
		} else {
			// Stunned enemies skip facing and attacking and move at stunMoveSpeed.
			Navigator.speed = stunMoveSpeed;
		}

		// maxHealth / curHealth is float division because curHealth is a float. With width 900,
		// max 100 and current 50, the bar is 300 / 2 = 150; at 0 health the ratio is infinite and
		// the length becomes 0.
		healthBarLength = Screen.width / 3 / (maxHealth / curHealth);
		if (stunTime >= 0) {
			stunned = true;
			stunTime -= Time.deltaTime;
		} else {
			stunned = false;
		}

		// The roll from Awake is compared every frame, and willDrop is only ever set to true here.
		if (rolledNumber < dropChance)
			willDrop = true;

	}
	
	void LateUpdate() 
	{
		// An exact comparison works because the health adjusters clamp negative results to 0.
		if (curHealth == 0) 
		{
			StartCoroutine("Killed");
		}
	}
	
	IEnumerator Attack() {
		canAttack = false;

		if (Application.loadedLevel == 2) {
			// Damage is passed negated because the adjuster adds its argument to health.
			defenseObjective.Instance.AddjustCurrentHealth(-damage, 2);
		} else {
			Player.Instance.AddjustCurrentHealthPlayer(-damage, 2);
		}

		// At meteor mana-immunity level 1, while a meteor is being cast, nothing is drained. At
		// level 2 manaBurned is -10, so subtracting it gives 10 mana back. Otherwise 20 is
		// drained.
		if (isManaBurner) {
			if (PlayerPref.Instance.meteorManaImmuneLevel == 1 && MeteorSpawn.Instance.castingMeteor) {
				manaBurned = 0;
				PlayerPref.Instance.curMana -= manaBurned;
			} else if (PlayerPref.Instance.meteorManaImmuneLevel == 2 && MeteorSpawn.Instance.castingMeteor) {
				manaBurned = -10;
			} else {
				manaBurned = 20;
			}
			
			PlayerPref.Instance.curMana -= manaBurned;
		}

		yield return new WaitForSeconds(attackSpeed);
		canAttack = true;
	}
	
	/// <summary>
	/// Index 0 of damageData is the signed change (negative is damage), index 1 is a crit flag (0
	/// means normal) and index 2 is the spell tag. A 15-damage hit at 10 health clamps to 0, which
	/// LateUpdate then treats as a kill.
	/// </summary>
	public void AddjustCurrentHealth(List<int> damageData) 
	{
		if (!sentryRange) {
			curHealth += damageData[0];
			
			if (curHealth < 0)
				curHealth = 0;
			
			if (curHealth > maxHealth)
				curHealth = maxHealth;
			
			DisplayDamage(damageData[0], damageData[1]);
			spellTag = damageData[2];
		} else {
			DisplayDamage("Immune", 0);
		}
	}

	/// <summary>
	/// Clamps the same way as the list overload, but fixes the tag at 4 so that a fatal hit
	/// triggers the firebreath bonuses.
	/// </summary>
	public void AddjustCurrentHealthFirebreath(int damage, int crit) 
	{
		if (!sentryRange) {
			curHealth += damage;
			
			if (curHealth < 0)
				curHealth = 0;
			
			if (curHealth > maxHealth)
				curHealth = maxHealth;
			
			spellTag = 4;
			DisplayDamage(damage, crit);
		} else {
			DisplayDamage("Immune", 0);
		}
	}

	/// <summary>
	/// The fixed tag 6 routes a killing blow to the first tornado's perks in Killed.
	/// </summary>
	public void AddjustCurrentHealthTornado(int damage, int crit) 
	{
		if (!sentryRange) {
			curHealth += damage;
			
			if (curHealth < 0)
				curHealth = 0;
			
			if (curHealth > maxHealth)
				curHealth = maxHealth;
			
			spellTag = 6;
			DisplayDamage(damage, crit);
		} else {
			DisplayDamage("Immune", 0);
		}
	}

	/// <summary>
	/// The value is negated for display, so a change of -12 shows as "12". A flag of 0 uses the
	/// normal text prefab and anything else uses the crit one; the text is written onto the
	/// referenced prefab before it is instantiated.
	/// </summary>
	private void DisplayDamage(int damage, int critBinary) {

		if (critBinary == 0) {
			DamageText.damage = (-damage).ToString();
			Instantiate(DamageText, damageTextSpawn.position, damageTextSpawn.rotation);
		} else {
			CritText.damage = (-damage).ToString();
			Instantiate(CritText, damageTextSpawn.position, damageTextSpawn.rotation);
		}
	}

	private void DisplayDamage(string message, int critBinary) {
		if (critBinary == 0) {
			DamageText.damage = message;
			Instantiate(DamageText, damageTextSpawn.position, damageTextSpawn.rotation);
		} else {
			CritText.damage = (-damage).ToString();
			Instantiate(CritText, damageTextSpawn.position, damageTextSpawn.rotation);
		}
	}
	
	/// <summary>
	/// Tags map to 1 firebolt, 2 ignite, 3 meteor, 4 firebreath, 5 plasma, and 6 to 8 the three
	/// tornado instances; each tag raises that spell's killing-blow counter and may apply its perk.
	/// </summary>
	IEnumerator Killed() 
	{
		//Killing Bonuses
		if (spellTag == 1)
			PlayerPref.Instance.fireboltKillingBlow++;
		else if (spellTag == 2) {
			PlayerPref.Instance.igniteKillingBlow++;

			if (PlayerPref.Instance.ignitePerkA == 1) {
				// Ignite perk A stuns everything within 10 units; perk B is rolled only when the
				// regular drop will not happen.
				AOEstun();
			} else if (PlayerPref.Instance.ignitePerkB == 1 && !willDrop) {
				// A separate 0 to 99 roll that hides the field of the same name; a roll below 50
				// gives a 50 percent extra powerup.
				int rolledNumber = Random.Range(0, 100);
				if (rolledNumber < 50) {
					Instantiate(chosenPowerup, new Vector3(transform.position.x, 0.05f, transform.position.z), Quaternion.identity);
				}
			}
		} else if (spellTag == 3)
			PlayerPref.Instance.meteorKillingBlow++;
		else if (spellTag == 4) {
			PlayerPref.Instance.firebreathKillingBlow++;
			if (PlayerPref.Instance.firebreathPerkA == 1) {
				ChainReaction();
			}
		}
		else if (spellTag == 5)
			PlayerPref.Instance.plasmaKillingBlow++;
		else if (spellTag == 6) {
			PlayerPref.Instance.tornadoKillingBlow++;

			if (PlayerPref.Instance.tornadoPerkA == 1) {
				tornado1.Instance.buffTIme();
			} else if (PlayerPref.Instance.tornadoPerkB == 1) {
				tornado1.Instance.buffSize();
			}
		}
		else if (spellTag == 7) {
			PlayerPref.Instance.tornadoKillingBlow++;

			if (PlayerPref.Instance.tornadoPerkA == 1) {
				tornado2.Instance.buffTIme();
			} else if (PlayerPref.Instance.tornadoPerkB == 1) {
				tornado2.Instance.buffSize();
			}
		}
		else if (spellTag == 8) {
			PlayerPref.Instance.tornadoKillingBlow++;

			if (PlayerPref.Instance.tornadoPerkA == 1) {
				tornado3.Instance.buffTIme();
			} else if (PlayerPref.Instance.tornadoPerkB == 1) {
				tornado3.Instance.buffSize();
			}
		}

		ArenaMaster.Instance.mobsSpawned--;
		if (willDrop)
			Instantiate(chosenPowerup, new Vector3(transform.position.x, 0.05f, transform.position.z), Quaternion.identity);
		//Stop particles
		PS.Stop();

		//UI updates
		UI.Instance.killCount++;
		
		//Spawn XP on Death
		Instantiate(boom, transform.position, transform.rotation);
		Instantiate(XPText, transform.position, transform.rotation);
		
		//Update Values
		PlayerPref.Instance.curXP += Mathf.RoundToInt(ArenaMaster.Instance.AgressorXPvalue);

		if (willActivateWeapon) {
			if (Player.Instance.swordOff || Player.Instance.hammerOff) {
				Player.Instance.ActivateWeapon();
			}
		}

		Player.Instance.ScoreKill();

		// Children are detached before the enemy is destroyed so that they remain in the scene.
		Unparent();

		Destroy(gameObject);
		yield return new WaitForSeconds(1);
	}

	private float changeFontSize() {
		
		// Lerp at t = 1 returns the end value, so this always returns 2.
		return Mathf.Lerp(0, 2, 1);
		
	}

	private void layMine() {
		

		Instantiate(mine, powerupSpawn.position, powerupSpawn.rotation);
	
	}

	private void Unparent() {
		// The children are copied to a list first, because reparenting while iterating the
		// transform would change the collection being walked.
		foreach (Transform child in transform.Cast<Transform>().ToList()) {
			child.parent = null;
			// Each detached child gets a box collider and a rigidbody so it falls and collides as
			// loose debris.
			child.gameObject.AddComponent("BoxCollider");
			child.gameObject.AddComponent("Rigidbody");
			child.gameObject.layer = 8; //enemy layer so unit can't see particles in LOS
		}

		
		Destroy(gameObject, 5);
	}

	private void checkSentryRange(bool range) {
		sentryRange = range;
	}

	private void ChainReaction() {
		// Every collider in the radius, and its parents, receives the chain damage data;
		// DontRequireReceiver lets objects without a receiver ignore the message.
		Collider[] colliders = Physics.OverlapSphere(transform.position, Firebreath.Instance.chainReactionRadius);

		foreach(Collider c in colliders) {
			c.SendMessageUpwards("AddjustCurrentHealth", Firebreath.Instance.chainReactionDamageData, SendMessageOptions.DontRequireReceiver);
		}
		Instantiate(chainReactionBoom, transform.position, transform.rotation);
	}

	private void AOEstun() {
		Collider[] colliders = Physics.OverlapSphere(transform.position, 10f);
		
		foreach(Collider c in colliders) {
			c.SendMessageUpwards("Stun", 3f, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void Stun(float time) {
		// A new stun replaces the remaining time rather than adding to it.
		stunTime = time;
		Instantiate(stunEffect, transform.position, transform.rotation);
	}
}
