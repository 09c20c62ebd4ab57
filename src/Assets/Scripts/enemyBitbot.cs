using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class enemyBitbot : MonoBehaviour {
	
	public bool spawnedDuringManaTnk;
	
	public float willActivateWeaponRoll;
	private bool willActivateWeapon;
	
	public float stunTime;
	public Transform stunEffect;
	
	public Transform cannon;
	public Transform projectile;
	public float rateOfFire = 3;
	
	public int XPvalue = 10;
	public int FlameRange;
	
	private bool tankFlameOn;
	private bool tankFlameRange;
	
	public int dropChance;
	public int rolledNumber;
	
	public int damage = 10;
	public Transform player;
	public Transform playerLookAt;
	public Transform damageTextSpawn;
	
	public int slowedSpeed1 = 8;
	public int slowedSpeed2 = 5;
	public int maxSpeed = 10;
	public int manaBurned = 10;
	
	public bool meteorRange;
	public bool willDrop;
	public bool igniteRange;
	public bool takingIgniteDamage;
	public bool targeted;
	
	public Transform boom;
	public static enemyBitbot Instance;
	public float healthBarLength;
	
	public damageText DamageText;
	public critText CritText;
	public int itsValue = 10;
	public Transform CreditText;
	public Transform XPText;
	
	//damage display
	public int spellTag;
	public bool sentryRange;
	//1 = firebolt
	//2 = ignite
	//3 = meteor
	//4 = firebreath
	public GameObject[] gos;
	public Transform chainReactionBoom;
	public Transform powerupHP;
	private Transform chosenPowerup;
	public Transform powerupSpawn;
	
	public int attackSpeed;
	public float cooldown = 1f;
	public float curHealth;
	public int maxHealth;
	
	public int normalAttackSpeed = 2;
	public int stunMoveSpeed;
	public int stunAttckSpeed;
	
	public Transform firebreathPoint;
	
	//firebreath
	public int firebreathRange;
	public bool takingFirebreathDamage;
	public bool firebreathRangeBool;
	public bool takingFirebreathIgnitedPillarDamage;
	
	//all torandos
	public bool tornado1Range;
	public bool tornado2Range;
	public bool tornado3Range;
	
	public bool takingTornado1Damage;
	public bool takingTornado2Damage;
	public bool takingTornado3Damage;
	
	//general pillar
	public bool pillarRange;
	
	//navigator
	private NavMeshAgent Navigator;
	
	//stun variabletups
	bool rolledForStun;
	
	//attacking
	public float attackTimer;
	bool canAttack;
	
	
	//states
	bool stunned;
	
	bool shotProjectile;
	
	bool meteorHitOnce;
	
	
	/// <summary>
	/// Bitbots spawned during the mana tank challenge are not counted in mobsSpawned, and Killed
	/// decrements only for counted ones, so the counter stays balanced.
	/// </summary>
	void Awake()
	{
		if(!ArenaMaster.Instance.manaTankChallenge)
		{
			spawnedDuringManaTnk = false;	
			ArenaMaster.Instance.mobsSpawned++;
		}
		else
		{
			spawnedDuringManaTnk = true;
		}
		
		maxHealth = ArenaMaster.Instance.bitbotHP;
		curHealth = maxHealth;
		
		//attacking
		canAttack = true;
		
		Instance = this;
		targeted = false;
		
		takingIgniteDamage = false;
		meteorRange = false;
		
		//find player if level is battle, or objective if level is defense
		if(Application.loadedLevel == 2)
		{
			player = GameObject.Find("Objective").transform;
		}
		else
		{
			player = GameObject.Find("bitBotLookAt").transform;
		}
		healthBarLength = Screen.width / 3;
			
		Navigator = transform.GetComponent<NavMeshAgent>();
				
		dropChance = ArenaMaster.Instance.chanceToDropPowerup;
	}

	// Use this for initialization
	void Start () 
	{
		shotProjectile = false;
		
		sentryRange = false;
		
		tankFlameOn = false;
		tankFlameRange = false;
		
		//prepare firebreath data
		firebreathPoint = GameObject.FindWithTag("firebreathPoint").transform;
		firebreathRange = Firebreath.Instance.range;
		takingFirebreathDamage = false;
		firebreathRangeBool = false;
		
		//attacking
		attackSpeed = normalAttackSpeed;
		
		//stunning
		rolledForStun = false;
		
		//general pillar range
		takingFirebreathIgnitedPillarDamage = false;
		
		//tank flame damage range
		FlameRange = 20;
		
		//set damage/kill tags to 0
		spellTag = 0;
		
		// Integer Range gives 0..99, so a chanceToActivateSword of 30 gives 30 of 100 rolls.
		willActivateWeaponRoll = Random.Range(0,100);
		if(willActivateWeaponRoll < PlayerPref.Instance.chanceToActivateSword)
		{
			willActivateWeapon = true;
		}
		else
		{
			willActivateWeapon = false;
		}
		//adds powerups to list then takes the first one as the picked one
		List<Transform> powerups = new List<Transform>();
		powerups.Add(powerupHP);
		chosenPowerup = powerups[0];
			
		// Integer Range gives 1..99; with dropChance 10 only rolls 1..9 drop, 9 of 99.
		rolledNumber = Random.Range(1, 100);
		if(rolledNumber < dropChance)
		{
			willDrop = true;
		}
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
		if(targeted)
		{
			GUI.Box(new Rect(Screen.width/2 - healthBarLength/2,10, healthBarLength,20),curHealth + string.Empty, UI.Instance.enemyHealthbar);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{	
		if(UI.Instance.gameOverScreen)
		{
			Destroy(gameObject);
		}
		
		if(!stunned)
		{
			transform.LookAt(player);
			Navigator.speed = maxSpeed;
			
			// Attack clears canAttack before yielding, so only one shot coroutine runs per
			// rateOfFire seconds.
			if(Vector3.Distance(transform.position, player.position) < 50 && canAttack)
			{
				StartCoroutine("Attack");
			}
		}
		else
		{
			Navigator.speed = stunMoveSpeed;
		}
		
		// maxHealth / curHealth is float division: max 100, cur 25 gives 4, so the bar is a
		// quarter of width/3; at zero health it becomes 0.
		healthBarLength = Screen.width/3 / (maxHealth / curHealth);
		healthBarLength = Screen.width/3 / (maxHealth / curHealth);
		
		// Stun(3) keeps stunned true until the countdown drops below zero; Update reads the flag
		// before this, so it lags one frame.
		if(stunTime >= 0)
		{
			stunned = true;
			stunTime -= Time.deltaTime;
		}
		else
		{
			stunned = false;
		}
		
		
		//extermination
		if(ArenaMaster.Instance.extermination)
		{
			// While extermination is set, every bitbot is killed on its next Update.
			Killed();	
		}
	}
	
	void LateUpdate()
	{
		// Checked after all Update calls so damage dealt this frame is counted before the death
		// check.
		if(curHealth <= 0)
		{
			Killed();	
		}

	}
	
	/// <summary>
	/// damageData layout: [0] signed health change, negative for damage; [1] crit flag, 0 or 1; [2]
	/// spell tag. Health is clamped to 0..maxHealth; in sentry range the hit is ignored.
	/// </summary>
	public void AddjustCurrentHealth(List<int> damageData)
	{
		if(!sentryRange)
		{
			curHealth += damageData[0];
			if(curHealth < 0)
			{
				curHealth = 0;
			}
			
			if(curHealth > maxHealth)
			{
				curHealth = maxHealth;
			}
			DisplayDamage(damageData[0], damageData[1]);
			spellTag = damageData[2];
		}
		else
		{
			DisplayDamage("Immune", 0);
		}
	}
	
	/// <summary>
	/// damage arrives negative, so a -25 hit is shown as 25.
	/// </summary>
	void DisplayDamage(int damage, int critBinary )
	{
		if(critBinary == 0)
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
	void DisplayDamage(string message, int critBinary )
	{
		if(critBinary == 0)
		{
			DamageText.damage = message;
			Instantiate(DamageText, damageTextSpawn.position, damageTextSpawn.rotation);
		}
		else
		{
			CritText.damage = (-damage).ToString();
			Instantiate(CritText, damageTextSpawn.position, damageTextSpawn.rotation);
		}
	}

	
	//when killed, does all perks for any bullets
	//useful for things like ignite or firebreath
	void Killed()
	{
		if(spellTag == 1)
		{
			PlayerPref.Instance.fireboltKillingBlow++;
		}
		else if(spellTag == 2)
		{
			PlayerPref.Instance.igniteKillingBlow++;
				
			//perka ignite -- stun all enemies in an AOE on kill
			if(PlayerPref.Instance.ignitePerkA == 1)
			{
				AOEstun();
			}
			
			
			//perkb ignite -- creates random powerup on kill but only if it doesnt have a powerup already to drop
			else if(PlayerPref.Instance.ignitePerkB == 1)
			{
				// Extra drop is 50 of 100 rolls and only when no regular drop was rolled, so at
				// most one powerup spawns.
				if(!willDrop)
				{
					int rollForDrop = Random.Range(0,100);
					if(rollForDrop < 50)
					{
						Instantiate(chosenPowerup, new Vector3(transform.position.x, .05f, transform.position.z), Quaternion.identity);
					}
				}
			}
		}
		else if(spellTag == 3)
		{
			PlayerPref.Instance.meteorKillingBlow++;
		}
		else if(spellTag == 4)
		{
			PlayerPref.Instance.firebreathKillingBlow++;
			
			//perk a chain reaction --- damage to all bitbots in area 
			if(PlayerPref.Instance.firebreathPerkA == 1)
			{				
				ChainReaction();
			}
		}
		else if(spellTag == 5)
		{
			PlayerPref.Instance.plasmaKillingBlow++;
		}
		//tornado kill
		else if(spellTag == 6)
		{
			PlayerPref.Instance.tornadoKillingBlow++;
			
			//perk perkA -- increase tornado time also speeds up anyone killed while at it
			//perk perkB -- increase tornado size on kill
			if(PlayerPref.Instance.tornadoPerkA == 1)
			{
				tornado1.Instance.buffTIme();
			}
			else if(PlayerPref.Instance.tornadoPerkB == 1)
			{
				tornado1.Instance.buffSize();
			}	
		
		}
		else if(spellTag == 7)
		{
			PlayerPref.Instance.tornadoKillingBlow++;
			
			//perk perkA -- increase tornado time also speeds up anyone killed while at it
			//perk perkB -- increase tornado size on kill
			if(PlayerPref.Instance.tornadoPerkA == 1)
			{
				tornado2.Instance.buffTIme();
			}
			else if(PlayerPref.Instance.tornadoPerkB == 1)
			{
				tornado2.Instance.buffSize();
			}	
		
		}
		else if(spellTag == 8)
		{
			PlayerPref.Instance.tornadoKillingBlow++;
			
			//perk perkA -- increase tornado time also speeds up anyone killed while at it
			//perk perkB -- increase tornado size on kill
			if(PlayerPref.Instance.tornadoPerkA == 1)
			{
				tornado3.Instance.buffTIme();
			}
			else if(PlayerPref.Instance.tornadoPerkB == 1)
			{
				tornado3.Instance.buffSize();
			}	
		
		}
		
		// Mirrors the conditional increment in Awake.
		if(!spawnedDuringManaTnk)
		{
			ArenaMaster.Instance.mobsSpawned--;
		}
		
		//achievement bitbots killed
		AchievemntManager.Instance.bitbotsKilled++;
		
		Instantiate(boom, transform.position, transform.rotation);
		Instantiate(XPText, transform.position, transform.rotation);
		
		if(willActivateWeapon)
		{
			if(Player.Instance.swordOff || Player.Instance.hammerOff)
			{
				Player.Instance.ActivateWeapon();
			}
		}
		
		UI.Instance.killCount++;
		PlayerPref.Instance.curXP += Mathf.RoundToInt(ArenaMaster.Instance.BitbotXPvalue);
		
		Player.Instance.ScoreKill();
		
		//rolld before
		if(willDrop)
		{
			// Spawned at fixed height 0.05 so the pickup rests on the floor.
			Instantiate(chosenPowerup, new Vector3(powerupSpawn.position.x, .05f, powerupSpawn.position.z), Quaternion.identity);
		}
		
		Unparent();
		Destroy(gameObject);
	}

	
	
	IEnumerator damagetextScale()
	{
		DamageText.transform.localScale = new Vector3(1,1,1);
		yield return new WaitForSeconds(1);
		DamageText.transform.localScale = new Vector3(.15f,.15f,.15f);
	}
	
	void Unparent()
	{
		// ToList snapshots the children because changing a parent alters the child list during
		// iteration.
		foreach(Transform t in transform.Cast<Transform>().ToList())
		{
			// Detached children become physics debris on layer 8, so they remain after this object
			// is destroyed.
			t.parent = null;
			t.tag = "Debree";
			
			t.gameObject.AddComponent("BoxCollider");
			t.gameObject.AddComponent("Rigidbody");
			t.gameObject.layer = 8;
	
		}
		Destroy(gameObject, 5);
	}
	
	/// <summary>
	/// canAttack is cleared before the yield so Update cannot start a second shot.
	/// </summary>
	IEnumerator Attack()
	{
		canAttack = false;
		Instantiate(projectile, cannon.position, cannon.rotation);
		yield return new WaitForSeconds(rateOfFire);
		canAttack = true;
	}
	
	void checkSentryRange(bool range)
	{
		sentryRange = range;
	}
	
	void AOEstun()
	{
		Collider[] colliders = Physics.OverlapSphere(transform.position, 10f);
		foreach (Collider c in colliders)
		{
			// SendMessageUpwards reaches the script on the parent of a hit child collider;
			// colliders without Stun are skipped.
			c.SendMessageUpwards("Stun", 3f, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void ChainReaction()
	{
		//damage all bitbots near and apply all the damage and stuff
		Collider[] colliders = Physics.OverlapSphere(transform.position, Firebreath.Instance.chainReactionRadius);
		foreach (Collider c in colliders)
		{
			// Sends the same damageData list layout that AddjustCurrentHealth expects.
			c.SendMessageUpwards("AddjustCurrentHealth", Firebreath.Instance.chainReactionDamageData ,SendMessageOptions.DontRequireReceiver);
		}
		
		Instantiate(chainReactionBoom, transform.position, transform.rotation);
	}
	
	/// <summary>
	/// Overwrites any remaining stun rather than adding to it.
	/// </summary>
	public void Stun(float time)
	{
		stunTime = time;
		Instantiate(stunEffect, transform.position, transform.rotation);
	}
}
