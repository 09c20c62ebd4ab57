/*
 * Runs one tank enemy. It turns to face the player and drains the player's health every frame
 * while the player is within flame range. With the mana burner enchant it also drains mana while
 * its flame plays. Awake takes its damage and health from ArenaMaster and counts itself as
 * spawned. Start then claims any pending enchants from ArenaMaster's shared counters. Hits arrive
 * through AddjustCurrentHealth as a three-int list of amount, crit flag and spell tag. LateUpdate
 * sees health reach zero and starts Killed, which credits the spell tag, pays rewards, drops zones
 * or a powerup and destroys the tank.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random=UnityEngine.Random;

public class EnemyTank : MonoBehaviour 
{
	/// <summary>
	/// Awake sets this on every tank, so with several tanks alive it refers to the one that woke
	/// last.
	/// </summary>
	public static EnemyTank Instance;
	
	public ParticleSystem tankFlame;
	
	/// <summary>
	/// Start overwrites this with 20. It is compared with the distance from enchantSpot to the
	/// player.
	/// </summary>
	public int FlameRange;

	private bool tankFlameOn;
	
	private bool tankFlameRange;
	
	public Transform player;
	
	public Transform playerLookAt;

	public Transform damageTextSpawn;
	
	public int normalAttackSpeed = 2;
	
	public int XPvalue = 10;
	
	public int slowedSpeed1 = 8;
	
	public int slowedSpeed2 = 5;
	
	public int maxSpeed = 10;
	
	public int manaBurned = 10;
	
	public Transform powerupHP;
	
	public Transform powerupMANA;

	public Transform powerupXP;
	
	public Transform powerupSpawn;
	
	public bool meteorRange;
	
	/// <summary>
	/// Start fills this from a list holding only powerupHP, so the drop is always the HP powerup.
	/// </summary>
	private Transform chosenPowerup;
	
	public int dropChance;
	
	/// <summary>
	/// Rolled once in Awake. Random.Range with ints excludes the top, so the result is 1 to 99.
	/// </summary>
	public int rolledNumber;
	
	public bool willDrop;
	
	public bool igniteRange;
	
	public bool takingIgniteDamage;
	
	public bool targeted;
	
	public float healthBarLength;
	
	public Transform CreditText;
	
	public Transform XPText;
	
	public damageText DamageText;
	
	public critText CritText;
	
	/// <summary>
	/// Holds the third element of the last damage list received. Killed maps tags 1 to 8 to kill
	/// counters.
	/// </summary>
	public int spellTag;
	
	public GameObject[] gos;
	
	public int attackSpeed;
	
	public float curHealth;

	public Transform boom;

	public Transform chainReactionBoom;
	
	private List<string> enchants = new List<string>();

	public Transform firebreathPoint;
	
	public int firebreathRange;
	
	public bool takingFirebreathDamage;
	
	public bool firebreathRangeBool;
	
	public int maxHealth;

	public int damage;

	public bool takingFirebreathIgnitedPillarDamage;
	
	public int stunMoveSpeed;

	public int stunAttckSpeed;

	public bool tornado1Range;
	
	public bool tornado2Range;
	
	public bool tornado3Range;
	
	public bool takingTornado1Damage;

	public bool takingTornado2Damage;
	
	public bool takingTornado3Damage;

	public bool pillarRange;

	private NavMeshAgent Navigator;
	
	private bool rolledForStun;
	
	public float attackTimer;
	
	private bool canAttack;

	private bool meteorHitOnce;
	
	public float cooldown = 1.0f;
	
	/// <summary>
	/// Stops LateUpdate from starting Killed twice. Killed sets it before its first yield, so it is
	/// true within the same frame.
	/// </summary>
	private bool killed;
	
	public Transform enchantSpot;
	
	/// <summary>
	/// Multiplies ArenaMaster's enchantCreditBonus when credits are paid on death.
	/// </summary>
	public int numberOfEnchants;
	
	private bool isManaBurner;
	
	public Transform manaBurnGraphic;
	
	public Transform manaBurnZone;
	
	private bool isExtraSpeed;
	
	public Transform extraSpeedGraphic;

	public Transform slowZone;
	
	private bool isEnforcer;
	
	public Transform enforcerGraphic;

	public Transform damageZone;

	private bool isMineLayer;

	public Transform overloadedGraphic;
	
	private bool isoverloaded;
	
	public Transform MineLayerGraphic;
	
	public Transform mine;

	void Awake()
	{
		// Killed decrements this counter again.
		++ArenaMaster.Instance.mobsSpawned;
		damage = ArenaMaster.Instance.tankDmg;
		maxHealth = ArenaMaster.Instance.tankHP;
		curHealth = maxHealth;
		canAttack = true;
		Instance = this;
		this.targeted = false;
		this.takingIgniteDamage = false;
		this.meteorRange = false;
		// The object named tankLookAt is both the facing target and the point the flame range is
		// measured to.
		player = GameObject.Find("tankLookAt").transform;
		playerLookAt = GameObject.FindWithTag ("playerTakeDamage").transform;
		healthBarLength = Screen.width / 3;
		Navigator = (NavMeshAgent)transform.GetComponent(typeof(NavMeshAgent));
		dropChance = ArenaMaster.Instance.chanceToDropPowerup;
		// Gives 1 to 99. With dropChance 25, rolls 1 to 24 drop, which is 24 of 99 outcomes.
		rolledNumber = UnityEngine.Random.Range(1,100);	
	}
	
	// Use this for initialization
	void Start ()
	{
		numberOfEnchants = 0;
		this.killed = false;
		this.tankFlame.Stop();
		this.tankFlameOn = false;
		this.tankFlameRange = false;
		firebreathPoint = GameObject.FindWithTag ("firebreathPoint").transform;
		this.firebreathRange = Firebreath.Instance.range;
		this.takingFirebreathDamage = false;
		this.firebreathRangeBool = false;
		attackSpeed = normalAttackSpeed;
		rolledForStun = false;
		takingFirebreathIgnitedPillarDamage = false;
		FlameRange = 20;
		
		// Each enchant block below takes one from a shared ArenaMaster counter. Enchants are
		// therefore handed to tanks in the order their Start runs, until the counters reach zero.
		// One tank can take several enchants. Only this block has an else, so the other flags stay
		// at the bool default of false.
		if (ArenaMaster.Instance.manaBurnersToSpawn > 0)
		{
			--ArenaMaster.Instance.manaBurnersToSpawn;
			Transform manaBurnerSpawn = Instantiate(this.manaBurnGraphic, enchantSpot.position, enchantSpot.rotation) as Transform;
			manaBurnerSpawn.transform.parent = this.enchantSpot.transform;
			enchants.Add("MANA BURNER");
			++numberOfEnchants;
			isManaBurner = true;
		}
		else
		{
			isManaBurner = false;
		}
		
		if (ArenaMaster.Instance.extraSpeedToSpawn > 0)
		{
			--ArenaMaster.Instance.extraSpeedToSpawn;
			Transform extraSpeedSpawn = Instantiate(this.extraSpeedGraphic, enchantSpot.position, enchantSpot.rotation) as Transform;
			extraSpeedSpawn.transform.parent = this.enchantSpot.transform;
			enchants.Add("EXTRA SPEED");
			++numberOfEnchants;
			isExtraSpeed = true;
		}
		
		if (ArenaMaster.Instance.enforcersSpeedToSpawn > 0)
		{
			--ArenaMaster.Instance.enforcersSpeedToSpawn;
			Transform enforcerSpawn = Instantiate(this.enforcerGraphic, enchantSpot.position, enchantSpot.rotation) as Transform;
			enforcerSpawn.transform.parent = this.enchantSpot.transform;
			// Both current and max health double, so the bar ratio stays full. For example, 200
			// becomes 400 of 400.
			curHealth = curHealth * 2.0f;
			maxHealth = maxHealth * 2;
			enchants.Add("ENFORCER");
			++numberOfEnchants;
			isEnforcer = true;
		}
		
		if (ArenaMaster.Instance.mineLayerToSpawn > 0)
		{
			--ArenaMaster.Instance.mineLayerToSpawn;
			Transform mineLayerSpawn = Instantiate(MineLayerGraphic, enchantSpot.position, enchantSpot.rotation) as Transform;
			mineLayerSpawn.transform.parent = this.enchantSpot.transform;
			// The first mine comes after 3 seconds, then one every 5 seconds at powerupSpawn.
			InvokeRepeating("layMine", 3.0f, 5.0f);
			enchants.Add("MINELAYER");
			++numberOfEnchants;
			isMineLayer = true;
		}
		
		if (ArenaMaster.Instance.overloadedToSpawn > 0)
		{
			--ArenaMaster.Instance.overloadedToSpawn;
			Transform overloadedSpawn = Instantiate(overloadedGraphic, enchantSpot.position, enchantSpot.rotation) as Transform;
			overloadedSpawn.transform.parent = this.enchantSpot.transform;
			// The doubled damage feeds the per-second flame drain in Update. Attack uses
			// ArenaMaster.tankDmg directly.
			damage = damage * 2;
			enchants.Add("OVERLOADED");
			++numberOfEnchants;
			isoverloaded = true;
		}
		List<Transform> powerupTypes = new List<Transform>();
		powerupTypes.Add(this.powerupHP);
		chosenPowerup = powerupTypes[0];
	}
	
	private void OnMouseOver()
	{
		this.targeted = true;
	}
	private void OnMouseExit()
	{
		this.targeted = false;
	}
	
	private void OnGUI()
	{
		if (targeted)
		{		
			// Draws the current health number in a box centred at the top of the screen, as wide
			// as healthBarLength.
			GUI.Box(new Rect(Screen.width / 2 - healthBarLength / 2, 10, healthBarLength, 20), curHealth + string.Empty, UI.Instance.enemyHealthbar);
		}
		
	}
	
	void Update ()
	{
		if (UI.Instance.gameOverScreen)
		{
			// Destroy takes effect at the end of the frame, so the rest of this Update still runs.
			Destroy(gameObject);
		}
		transform.LookAt(player);
		// Screen.width / 3 is integer division, and maxHealth / curHealth is a float. Example:
		// width 900, max 400, current 100 gives 300 / 4 = 75. At 0 health the ratio is infinite
		// and the length becomes 0.
		healthBarLength = (Screen.width / 3) / (maxHealth / curHealth);
		
		if (Vector3.Distance(this.enchantSpot.position, player.position) < FlameRange)
		{
			tankFlameRange = true;
			// Drains damage points per second, scaled by frame time. With damage 20 at 60 fps that
			// is about 0.33 per frame.
			PlayerPref.Instance.curHealth -= Time.deltaTime * damage;
		}
		
		else
		{
			tankFlameRange = false;
		}
		
		// The flame is started or stopped only when range changes, so Play is not restarted every
		// frame.
		if (tankFlameRange && !tankFlameOn)
		{
			FlameAttack();
		}
		
		else if (!tankFlameRange && tankFlameOn)
		{
			tankFlameOn = false;
			tankFlame.Stop();
		}
		
		if (tankFlameOn && isManaBurner)
		{
			PlayerPref.Instance.curMana -= Time.deltaTime * manaBurned;
		}
		
		// Once set, willDrop is never cleared.
		if (rolledNumber < dropChance)
		{
			willDrop = true;
		}
		
	}
	
	/// <summary>
	/// Runs after every Update, so damage applied this frame is already counted.
	/// </summary>
	private void LateUpdate()
	{
		if (curHealth <= 0 && !killed)
		{
			StartCoroutine("Killed");	
		}
	}

	/// <summary>
	/// Hurts the player by ArenaMaster.tankDmg, then adds Ignite.Instance.damage to the tank's
	/// health according to molten skin level. The amount is doubled at level 2 when ignite is
	/// chosen. It waits attackSpeed seconds before canAttack is true again.
	/// </summary>
	private IEnumerator Attack()
	{
		canAttack = false;
		Player.Instance.AddjustCurrentHealthPlayer(-ArenaMaster.Instance.tankDmg,5);
		if (PlayerPref.Instance.moltenSkinLevel == 1)
		{
			curHealth += Ignite.Instance.damage;
		}
		
		else if (PlayerPref.Instance.moltenSkinLevel == 2 && UI.Instance.igniteChosen)
		{
			curHealth += Ignite.Instance.damage*2;
		}
		
		else if (PlayerPref.Instance.moltenSkinLevel == 2 && !UI.Instance.igniteChosen)
		{
			curHealth += Ignite.Instance.damage;
		}	

		yield return new WaitForSeconds(attackSpeed);
		canAttack = true;
	}
	/// <summary>
	/// The list needs at least three elements: signed amount, crit flag and spell tag. Health is
	/// clamped to 0 to maxHealth. Example: current 50, list {-70, 1, 4} gives 0, crit text "70" and
	/// spellTag 4.
	/// </summary>
	public void AddjustCurrentHealth(List<int> damageData)
	{

		curHealth += damageData[0];
		
		if(curHealth < 0)
		{
			curHealth = 0;
		}	
		
		if (curHealth > maxHealth)
		{
			curHealth = maxHealth;
		}
		
		DisplayDamage(damageData[0], damageData[1]);

		spellTag = damageData[2];
	}
	
	/// <summary>
	/// The parameter hides the damage field. The text is set on the prefab reference before
	/// Instantiate, so the clone carries it.
	/// </summary>
	void DisplayDamage(int damage, int critBinary)
	{
		if (critBinary == 0)
		{
			DamageText.damage = (-damage).ToString();
			Instantiate(DamageText, damageTextSpawn.position, damageTextSpawn.rotation);
		}
		else
		{
			CritText.damage = (-damage).ToString();
			Instantiate(CritText, damageTextSpawn.position, damageTextSpawn.rotation);
		}		
	}

	/// <summary>
	/// Firebreath and tornado tags can trigger perks. Tags 6, 7 and 8 all add to
	/// tornadoKillingBlow, each on its own tornado instance. Perk A is checked before perk B.
	/// </summary>
	private IEnumerator Killed()
	{
		if (spellTag == 1)
		{
			++PlayerPref.Instance.fireboltKillingBlow;
		}
		else if (spellTag == 2)
		{
			++PlayerPref.Instance.igniteKillingBlow;
		}
		else if (spellTag == 3)
		{
			++PlayerPref.Instance.meteorKillingBlow;
		}
		else if (spellTag == 4)
		{
			++PlayerPref.Instance.firebreathKillingBlow;
			if (PlayerPref.Instance.firebreathPerkA == 1)
			{
				ChainReaction();
			}
		}
		else if (spellTag == 5)
		{
			++PlayerPref.Instance.plasmaKillingBlow;
		}
		
		else if (spellTag == 6)
		{
			++PlayerPref.Instance.tornadoKillingBlow;
			if (PlayerPref.Instance.tornadoPerkA == 1)
			{
				tornado1.Instance.buffTIme();
				
			}
			else if (PlayerPref.Instance.tornadoPerkB == 1)
			{
				tornado1.Instance.buffSize();
			}
		}
		
		else if (spellTag == 7)
		{
			++PlayerPref.Instance.tornadoKillingBlow;
			if (PlayerPref.Instance.tornadoPerkA == 1)
			{
				tornado2.Instance.buffTIme();
			}
			else if (PlayerPref.Instance.tornadoPerkB == 1)
			{
				tornado2.Instance.buffSize();
			}
		}
		
		else if (spellTag == 8)
		{
			++PlayerPref.Instance.tornadoKillingBlow;
			if (PlayerPref.Instance.tornadoPerkA == 1)
			{
				tornado3.Instance.buffTIme();
			}
			else if (PlayerPref.Instance.tornadoPerkB == 1)
			{
				tornado3.Instance.buffSize();
			}
		}

		int i = 0;
		while (i < 5)
		{
			Unparent();
			++i;
		}

		// Balances the increment made in Awake.
		--ArenaMaster.Instance.mobsSpawned;
		if(willDrop)
		{
			Instantiate(chosenPowerup, powerupSpawn.position, powerupSpawn.rotation);
		}
		
		if (isManaBurner)
		{
			// && binds before ||. The zone is skipped when the tank is in pillar range with pillar
			// negation 1, or when meltdown is active with meltdown negation 1.
			if (pillarRange && PlayerPref.Instance.pillarNegationLevel == 1 ||
				meltdownSpell.Instance.meltdownActive && PlayerPref.Instance.meltdownNegateLevel == 1)
			{
				
			}
			else
			{
				Instantiate(this.manaBurnZone, powerupSpawn.position, powerupSpawn.rotation);
			}
		}
		
		if (isExtraSpeed)
		{
			if (pillarRange && PlayerPref.Instance.pillarNegationLevel == 1 ||
				meltdownSpell.Instance.meltdownActive && PlayerPref.Instance.meltdownNegateLevel == 1)
			{
				
			}
			else
			{
				Instantiate(this.slowZone, powerupSpawn.position, powerupSpawn.rotation);	
			}
		}
		if (isEnforcer)
		{
			if (pillarRange && PlayerPref.Instance.pillarNegationLevel == 1 ||
				meltdownSpell.Instance.meltdownActive && PlayerPref.Instance.meltdownNegateLevel == 1)
			{
				
			}
			else
			{
				Instantiate(this.damageZone, powerupSpawn.position, powerupSpawn.rotation);
			}
		}
		
		++UI.Instance.killCount;
		Instantiate(XPText, transform.position, transform.rotation);
		// Example: tankCreditValue 50, bonus 10 and two enchants give 50 + 20 = 70 credits.
		PlayerPref.Instance.credits += ArenaMaster.Instance.tankCreditValue + (ArenaMaster.Instance.
			enchantCreditBonus * numberOfEnchants);
		PlayerPref.Instance.curXP += Mathf.RoundToInt(ArenaMaster.Instance.TankXPvalue);
		this.killed = true;
		Player.Instance.ScoreKill();
		combo.Instance.bumpCombo();
		combo.Instance.bumpMightyBlow();
		Instantiate(boom, transform.position, transform.rotation);
		Destroy(gameObject);
		yield return new WaitForSeconds(1.0f);
		
	}	
	
	private float changeFontSize()
	{
		// With t fixed at 1, this always returns 2.
		return Mathf.Lerp(0.0f, 2.0f, 1.0f);
	}
	
	private IEnumerator damagetextScale()
	{
		// Changes the scale on the DamageText prefab reference itself, not on a spawned copy.
		DamageText.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		yield return new WaitForSeconds(1.0f);
		DamageText.transform.localScale = new Vector3(0.15f, 0.15f, 0.15f);
	}
	
	private void layMine()
	{
		Instantiate(this.mine, powerupSpawn.position, powerupSpawn.rotation);
	}
	
	/// <summary>
	/// Detaches each direct child, including enchantSpot and the enchant graphics under it. Each
	/// child gets a trail, a collider and a rigidbody by name and is moved to layer 8.
	/// </summary>
	private void Unparent()
	{
		foreach (Transform child in transform)
		{
			child.parent = null;
			child.gameObject.AddComponent("trail");
			child.gameObject.AddComponent("BoxCollider");
			child.gameObject.AddComponent("Rigidbody");
			child.gameObject.layer = 8;
		}
		Destroy(this.gameObject, 5);
	}
	private void FlameAttack()
	{
		tankFlameOn = true;
		tankFlame.Play();
	}

	private void AOEstun()
	{
      	// Every collider within 10 units, the tank's own included, gets Stun(3) on its object and
      	// its parents.
      	Collider[] cols = Physics.OverlapSphere(transform.position, 10);
       	foreach (Collider col in cols) 
		{
           	col.SendMessageUpwards("Stun", 3f, SendMessageOptions.DontRequireReceiver );
       	}
	}
	
	private void ChainReaction()
	{
      	// The firebreath damage list goes to every object in the radius that handles
      	// AddjustCurrentHealth, this tank included if its collider overlaps.
      	Collider[] cols = Physics.OverlapSphere(transform.position, Firebreath.Instance.chainReactionRadius);
       	foreach (Collider col in cols) 
		{
           	col.SendMessageUpwards("AddjustCurrentHealth",
				Firebreath.Instance.chainReactionDamageData, SendMessageOptions.DontRequireReceiver);
       	}
		Instantiate(chainReactionBoom, transform.position, transform.rotation);
	}
	
}
