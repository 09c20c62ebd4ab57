/*
 * Holds the player's stats, spell levels, unlock flags and perk slots in one component that
 * survives scene loads and is reached through the static Instance. saveLoad fills it from
 * PlayerPrefs and writes it back, and other scripts read it. Awake publishes the instance. Start
 * marks the object to survive scene loads, reads the saved-game flag and sets the starting
 * defaults. Each frame Update derives crit chance and base damage from their parts and applies the
 * health-regen perk. Outside the scene named "2" it also saves when health reaches zero and pushes
 * damage and lifetime values into the Ignite and plasmaballSpawn singletons.
 */
using UnityEngine;

public class PlayerPref : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the most recently awakened copy wins; every other script here reaches the
	/// stats through it.
	/// </summary>
	public static PlayerPref Instance;

	public int level;
	public int maxMana;

	public float maxHealth;
	public float curHealth;
	public float curMana;
	public float manaRegen;
	public float credits;
	/// <summary>
	/// baseCritChance and meltdownCritChance are summed and rounded into critChance every frame;
	/// saveLoad persists only baseCritChance.
	/// </summary>
	public float baseCritChance;
	public float meltdownCritChance;
	public int takenHitTag;
	public int bitbotHit;
	public int agressorHit;
	public int boomerHit;
	public int chargerHit;
	public int tankHit;
	public int spawnerHit;
	public int cannonHit;
	public int wallsHit;
	public int barriersHit;
	public int stormChargerhit;
	public int mineHit;
	public int manaSpherehit;
	public int onjectHuntHit;
	public int fireboltKillingBlow;
	public int meteorKillingBlow;
	public int igniteKillingBlow;
	public int tornadoKillingBlow;
	public int firebreathKillingBlow;
	public int plasmaKillingBlow;
	public int baseXP;
	public int minXP;
	public int maxXP;
	public int curXP;
	/// <summary>
	/// Derived in Update, so a value written here from elsewhere lasts only until the next frame.
	/// </summary>
	public int critChance;
	public int critMultiplier;
	/// <summary>
	/// Recomputed every frame as damage + swordDamage + meltdownDamage, so change those parts
	/// rather than this total; saveLoad saves and loads damage, not this field.
	/// </summary>
	public float baseDamage;
	public float damage;
	public float swordDamage;
	public float meltdownDamage;

	// init locked bools

	public bool igniteLocked;
	public bool meteorLocked;
	public bool sprintLocked;
	public bool firebreathLocked;
	public bool plasmaLocked;
	public bool tornadoLocked;
	public bool pillarLocked;
	public bool meltdownLocked;
	
	// init price to unlock

	public int ignitePrice;
	public int meteorPrice;
	public int sprintPrice;
	public int firebreathPrice;
	public int plasmaPrice;
	public int tornadoPrice;
	public int pillarPrice;
	public int meltdownPrice;
	public int upgradeRank2UnlockPrice;
	public int upgradeRank3UnlockPrice;

	public int chanceToActivateSword;

	// perk manager

	public int ignitePerkA;
	public int ignitePerkB;
	public int ignitePerkC;
	public int ignitePerkD;
	/// <summary>
	/// Overwritten every frame by UpdateSpells outside scene "2": 20 at tornado level 3, otherwise
	/// 10.
	/// </summary>
	public float tornadoLifetime;



	// save game setup

	public bool gameSaved;

	// level bonus score

	public int skillPoints;

	// Firebolt perk system

	public int fireboltChanceForExtraDamage;
	public int fireboltChanceForContactBoom;

	public int fireboltPerkA;
	public int fireboltPerkB;
	public int fireboltPerkC;
	public int fireboltPerkD;

	public int fireboltManaBackOnHit;
	public int fireboltManaBackOnCrit;
	public int fireboltCritStack;

	public int FireboltcritChance;
	public int FireboltcritChanceNormal;
	public int Fireboltdamage;

	public int countFirebolts;
	public int FifthFireboltNumber;
	public bool doubleFireboltDamage;

	public int fireboltCritLevel;
	public int fireboltCritBonusLevel;
	public int fireboltCritManaBonusLevel;
	public int fireboltCritStackLevel;
	public int fireboltFifthLevel;


	// general perks

	public int healthRegenLevel;
	public int isHealthRegen;
	public int manaRegenLevel;
	public int hasManaRegen;

	public int moveSpeedLevel;
	public int hasMoveSpeed;
	public int moveSpeed;

	public int manaPoolLevel;
	public int healthPoolLevel;
	public bool healthupdated;

	public int avoidanceLevel;
	public int avoidanceRoll;

	
	// Ignite Perks

	public int igniteFreeCastlevel;
	public int igniteFreeCastChance;

	public int igniteHealLevel;
	public int ingniteHealChance;
	public int igniteFreeFirebreathLevel;
	public int freeCastTime;

	public int igniteFreedomLevel;
	public bool immuneToSlow;

	
	// Meteor Perks
	
	public int meteorCollectLevel;
	public int meteorManaImmuneLevel;
	public int meteorManaPowerupBonus;
	public int meteorBuffZoneLevel;
	public int meteorDDlevel;

	
	// Sprint Perks

	public int forwardSprintLevel;
	public int backSprintLevel;
	public int sprintRefreshLevel;
	public int sprintMineImmuneLevel;
	public int sprintPillarLevel;

	
	// Firebreath Perks
	
	public int firebreathCritManaBackLevel;
	public int firebreathDoubleHPpowerupLevel;
	public int firebreathRefreshLevel;
	public int firebreathIgnitePillarLevel;

	
	// Plasma perks
	public int plasmaFireboltsLevel;
	public int plasmaSpeedLevel;
	public int passivePlasmaLevel;
	
	// Tornado Perks
	
	public int tornadoPillarLevel;
	public int tornadoBoltLevel;
	public int tornadoDoubleXPLevel;
	public int tornadoLeechLevel;
	
	// Pillar Perks
	public int pillarRegenLevel;
	public int pillarLifetimeLevel;
	public int pillarTornadoLevel;

	// Meltdown Perks

	public int endlessFireLevel;
	public int moltenSkinLevel;
	public int firebreathMultiplierLevel;
	public int meteorMultiplierLevel;
	public int tornadoMultiplierLevel;

	public int meteorCritLevel;
	public int tornadoCritLevel;
	public int pillarNegationLevel;

	public int rapidMeltdownLevel;
	public int lastingMeltdownLevel;
	public int meltdownXPLevel;
	public int meltdownCurrencyLevel;
	public int meltdownStopLevel;
	public int meltdownNegateLevel;

	// reset perk display text

	public int generalPerkA;
	public int generalPerkB;
	public int generalPerkC;
	public int generalPerkD;

	public int meteorPerkA;
	public int meteorPerkB;
	public int meteorPerkC;
	public int meteorPerkD;

	public int meteorLevel;
	public int meteorMaxLevel;
	public int meteorDamage;

	public int igniteLevel;
	public int igniteMaxLevel;
	
	public int sprintPerkA;
	public int sprintPerkB;
	public int sprintPerkC;
	public int sprintPerkD;

	public int sprintLevel;
	public int sprintMaxLevel;

	public int firebreathPerkA;
	public int firebreathPerkB;
	public int firebreathPerkC;
	public int firebreathPerkD;

	public int firebreathLevel;
	public int firebreathMaxLevel;

	public int tornadoPerkA;
	public int tornadoPerkB;
	public int tornadoPerkC;
	public int tornadoPerkD;

	public int tornadoLevel;
	public int tornadoMaxLevel;

	public int pillarPerkA;
	public int pillarPerkB;
	public int pillarPerkC;
	public int pillarPerkD;
	
	public int pillarLevel;
	public int pillarMaxLevel;

	public int plasmaPerkA;
	public int plasmaPerkB;
	public int plasmaPerkC;
	public int plasmaPerkD;

	public int plasmaLevel;
	public int plasmaMaxLevel;

	public int meltdownPerkA;
	public int meltdownPerkB;
	public int meltdownPerkC;
	public int meltdownPerkD;

	public int meltdownLevel;
	public int meltdownMaxLevel;

	/// <summary>
	/// Publishing the instance in Awake rather than Start lets other scripts' Start methods find
	/// it, since Unity runs all Awake calls of a loaded scene before any Start.
	/// </summary>
	void Awake () {
		Instance = this;
	}

	void Start () {
		// Passing the component keeps its whole GameObject alive across scene loads, which lets
		// saveLoad.Load and NewGame change scenes and then fill this same object.
		DontDestroyOnLoad (this);

		chanceToActivateSword = 25;
		fireboltChanceForExtraDamage = 25;
		fireboltChanceForContactBoom = 25;

		// GetInt returns 0 for a missing key, so a first run with no save yields false;
		// saveLoad.Save writes 1 under this key.
		if (PlayerPrefs.GetInt ("gameSaved") == 1) {
			gameSaved = true;
		} else {
			gameSaved = false;
		}

		// Every perk slot is cleared and every spell level returns to 1 with a cap of 3, so these
		// fields begin from the same baseline whatever the Inspector holds.
		generalPerkA = 0;
		generalPerkB = 0;
		generalPerkC = 0;
		generalPerkD = 0;

		meteorPerkA = 0;
		meteorPerkB = 0;
		meteorPerkC = 0;
		meteorPerkD = 0;
	

		tornadoPerkA = 0;
		tornadoPerkB = 0;
		tornadoPerkC = 0;
		tornadoPerkD = 0;

		firebreathPerkA = 0;
		firebreathPerkB = 0;
		firebreathPerkC = 0;
		firebreathPerkD = 0;

		plasmaPerkA = 0;
		plasmaPerkB = 0;
		plasmaPerkC = 0;
		plasmaPerkD = 0;

		fireboltPerkA = 0;
		fireboltPerkB = 0;
		fireboltPerkC = 0;
		fireboltPerkD = 0;

		ignitePerkA = 0;
		ignitePerkB = 0;
		ignitePerkC = 0;
		ignitePerkD = 0;

		pillarPerkA = 0;
		pillarPerkB = 0;
		pillarPerkC = 0;
		pillarPerkD = 0;

		sprintPerkA = 0;
		sprintPerkB = 0;
		sprintPerkC = 0;
		sprintPerkD = 0;

		meltdownPerkA = 0;
		meltdownPerkB = 0;
		meltdownPerkC = 0;
		meltdownPerkD = 0;

		fireboltCritLevel = 0;
		fireboltCritBonusLevel = 0;
		fireboltCritManaBonusLevel = 0;
		fireboltFifthLevel = 0;

		healthRegenLevel = 0;

		igniteLevel = 1;
		igniteMaxLevel = 3;

		meteorLevel = 1;
		meteorMaxLevel = 3;

		firebreathLevel = 1;
		firebreathMaxLevel = 3;

		sprintLevel = 1;
		sprintMaxLevel = 3;

		tornadoLevel = 1;
		tornadoMaxLevel = 3;

		pillarLevel = 1;
		pillarMaxLevel = 3;

		plasmaLevel = 1;
		plasmaMaxLevel = 3;

		skillPoints = 0;

		// Uses baseDamage as it stands at Start, which is its Inspector value because Update has
		// not run yet. UpdateSpells later replaces this each frame with -round(baseDamage),
		// without the doubling. Damage values are kept negative here and in UpdateSpells.
		Fireboltdamage = -Mathf.RoundToInt(baseDamage*2);
		// Copies critChance once; Update recomputes critChance each frame but does not refresh
		// this copy.
		FireboltcritChance = critChance;
		FireboltcritChanceNormal = 15;

		fireboltManaBackOnHit =  5;
		fireboltManaBackOnCrit = 7;
		fireboltCritStack = 0;

		countFirebolts = 0;
		FifthFireboltNumber = 0;
		doubleFireboltDamage = false;

		isHealthRegen = 0;

		manaRegenLevel = 0;

		moveSpeed = 25;
		
		manaPoolLevel = 0;
		healthPoolLevel = 0;
		healthupdated = false;
		
		avoidanceLevel = 0;
		avoidanceRoll = 100;

		igniteFreeCastlevel = 0;
		igniteHealLevel = 0;
		igniteFreeFirebreathLevel = 0;
		igniteFreedomLevel = 0;

		meteorCollectLevel = 0;
		meteorManaImmuneLevel = 0;
		meteorManaPowerupBonus = 0;
		meteorBuffZoneLevel = 0;
		meteorDDlevel = 0;

		forwardSprintLevel = 0;
		backSprintLevel = 0;
		sprintRefreshLevel = 0;
		sprintMineImmuneLevel = 0;
		sprintPillarLevel = 0;

		firebreathCritManaBackLevel = 0;
		firebreathDoubleHPpowerupLevel = 0;
		firebreathRefreshLevel = 0;
		firebreathIgnitePillarLevel = 0;

		plasmaFireboltsLevel = 0;
		plasmaSpeedLevel = 0;
		passivePlasmaLevel = 0;

		tornadoPillarLevel = 0;
		tornadoBoltLevel = 0;
		tornadoDoubleXPLevel = 0;
		tornadoLeechLevel = 0;

		pillarRegenLevel = 0;
		pillarLifetimeLevel = 0;
		pillarTornadoLevel = 0;

		endlessFireLevel = 0;
		moltenSkinLevel = 0;
		firebreathMultiplierLevel = 0;
		meteorMultiplierLevel = 0;
		tornadoMultiplierLevel = 0;

		meteorCritLevel = 0;
		tornadoCritLevel = 0;
		pillarNegationLevel = 0;

		meltdownLevel = 1;
		meltdownMaxLevel = 3;

		rapidMeltdownLevel = 0;
		lastingMeltdownLevel = 0;
		meltdownXPLevel = 0;
		meltdownCurrencyLevel = 0;
		meltdownStopLevel = 0;
		meltdownNegateLevel = 0;
	}
	

	void Update () {
		// Example: baseCritChance 15 and meltdownCritChance 2.5 give RoundToInt(17.5) = 18, since
		// Mathf.RoundToInt sends halves to the even integer.
		critChance = Mathf.RoundToInt (baseCritChance + meltdownCritChance);

		baseDamage = damage + swordDamage + meltdownDamage;

		// With generalPerkD at 1, health regains 1% of maxHealth per second, scaled by frame time
		// and clamped at maxHealth; with maxHealth 100, a 0.02 s frame adds 0.02.
		if (generalPerkD == 1) {
			curHealth = curHealth + (Time.deltaTime * (maxHealth * (0.01f)));
			if (curHealth > maxHealth)
				curHealth = maxHealth;
		}



		// Scene "2" skips the death check and spell updates, so the Player, saveLoad,
		// plasmaballSpawn and Ignite singletons need to exist only in the other scenes.
		if (Application.loadedLevelName != "2" ) {
			// No flag stops this branch, so while health stays at or below zero the sword check
			// and a full save repeat every frame.
			if(curHealth <= 0){
				if(!Player.Instance.swordOff){
					Player.Instance.DeactivateSword();
				}
				saveLoad.Instance.Save();
			}

			UpdateSpells();
		}







	}

	/// <summary>
	/// Turns spell levels into values on other components every frame, so a level change takes
	/// effect on the next frame with no extra call. Example with baseDamage 5: firebolt gets -5;
	/// ignite gets -3 at level 1 (3.0), -5 at level 2, and -8 at level 3 (7.5 rounds to the even
	/// 8).
	/// </summary>
	void UpdateSpells(){

		Fireboltdamage = -Mathf.RoundToInt(baseDamage );




		// A plasma level outside 1 to 3 leaves the spawner's lifetime unchanged.
		if (plasmaLevel == 1) {
			plasmaballSpawn.Instance.lifetime = 1f;
		}
		else if (plasmaLevel == 2) {
			plasmaballSpawn.Instance.lifetime = 2f;
		}
		else if (plasmaLevel == 3) {
			plasmaballSpawn.Instance.lifetime = 3f;
		}

		// Unlike plasma, any ignite level other than 1 or 2, including 0, takes the 1.5
		// multiplier.
		if (igniteLevel == 1) {
			Ignite.Instance.damage = -Mathf.RoundToInt(baseDamage*0.6f);
		}
		else if (igniteLevel == 2) {
			Ignite.Instance.damage = -Mathf.RoundToInt(baseDamage*1f);
		}
		else{
			Ignite.Instance.damage = -Mathf.RoundToInt(baseDamage*1.5f);
		}

		if (tornadoLevel == 3) {
			tornadoLifetime = 20f;
		} else {
			tornadoLifetime = 10f;
		}

	}



}
