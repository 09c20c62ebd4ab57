/*
 * Runs the player character's state each frame. It counts down the temporary sword and hammer
 * buffs, keeps rerolling the damage payloads that firebolt and plasma read from its lists, clamps
 * mana and health held on PlayerPref.Instance, and levels the player up once XP passes maxXP.
 * Incoming hits go through AddjustCurrentHealthPlayer, which applies perk rules before changing
 * PlayerPref health and counting the hit by its source tag. Start must run first, because it sets
 * the static Instance and fills health. Weapon and armor visibility is set once from perk flags in
 * Start and changed later by the activate, deactivate, show and hide methods.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player : MonoBehaviour
{

	public Transform deathExplosion;
	public int damageDone;
	/// <summary>
	/// Each AddjustCurrentHealthPlayer call subtracts its raw adj from this total, so damage
	/// (negative adj) raises it and healing lowers it.
	/// </summary>
	public int damageTaken;
	public Transform levelUpEffect;
	public Transform levelUpEffectSpawn;



	public bool inSafeZone;
	public bool inPointCap;
	/// <summary>
	/// Gate for LevelUp. Update clears it when curXP reaches maxXP, and LevelUp sets it again only
	/// when a level is actually gained, so Update calls LevelUp only while it is false.
	/// </summary>
	public bool levelUpBoost; //for xp bar levelup logic
	public bool hasDied;
	/// <summary>
	/// Holds the last 0–99 roll made by the reroll methods, and each reroll overwrites it.
	/// AddjustCurrentHealthPlayer declares its own local with this name and leaves the field
	/// untouched.
	/// </summary>
	public int rolledNumber;
	int rolledNumberForPerkC;
	float rerollFirebolt;
	/// <summary>
	/// True while a RerollFirebolt run waits out its delay; Update starts a new firebolt reroll
	/// only while it is false.
	/// </summary>
	bool fireboltRerolled;
	/// <summary>
	/// Copied from critMultiplier once in Start, so later changes to critMultiplier do not reach
	/// it.
	/// </summary>
	public int fireboltCritMultiplier;
	bool plasmaRerolled;
	/// <summary>
	/// The firebolt payload is three ints: damage, a crit flag (1 or 0) and a projectile count.
	/// RerollFirebolt clears and refills it, and fireboltSmallBoom uses the same layout.
	/// </summary>
	public List<int> damageData;
	public List<int> fireboltSmallBoom;
	/// <summary>
	/// Same three-int layout, but the damage is stored negated and the projectile count is 5.
	/// PlasmaDamageData2 is filled by RerollPlasma2.
	/// </summary>
	public List<int> PlasmaDamageData;
	public List<int> PlasmaDamageData2;



	public bool slowed;
	public bool isSprinting;	//for mouse disable

	/// <summary>
	/// Seconds left on the active sword. Update counts it down and deactivates the sword once it is
	/// no longer above zero; HammerLifetime works the same way for the hammer.
	/// </summary>
	public float SwordLifetime;
	public float HammerLifetime;
	public Transform sword;
	public Transform hammer;
	public bool swordOff;
	public bool hammerOff;
	public Material activeSwordMaterial;
	public Material inactiveSwordMaterial;
	public Material activeHammerMaterial;
	public Material inactiveHammerMaterial;
	/// <summary>
	/// Recomputed at the start of each RerollPlasma run from baseDamage and plasmaLevel.
	/// </summary>
	public int plasmaDamage;

	public bool regenerating; //used for meltdown
	public bool hasRegenerated;
	public bool hasManaRegen;


	public bool avoidanceHeal;
	public bool avoidanceMana;
	public bool meteorBuffZonePresent;

	public bool firebreathRefreshRoll;

	public float endlessFire;
	public bool usedEndlessFire;
	public bool meltdownRegenerate1;
	public bool meltdownRegenerate2;


	/// <summary>
	/// Set in Start to this Player, so other scripts must not read it before that Start has run.
	/// </summary>
	public static Player Instance;

	// Use this for initialization 
	void Start()
	{
		swordOff = true;
		levelUpBoost = true;
		// With the timer at zero and swordOff true, Update takes neither sword branch. hammerOff
		// is not set here, so unless the inspector sets it, the first Update runs DeactivateHammer
		// once.
		SwordLifetime = 0;
		meltdownRegenerate1 = false;
		meltdownRegenerate2 = false;
		slowed = false;
		isSprinting = false;
		Instance = this;
		// Starts at full health, which needs PlayerPref.Instance to exist already.
		PlayerPref.Instance.curHealth = PlayerPref.Instance.maxHealth;
		PlayerPref.Instance.manaRegen = 0;
		rerollFirebolt = 1;
		endlessFire = 120f;
		usedEndlessFire = false;
		regenerating = false;
		hasRegenerated = false;
		fireboltRerolled = false;
		plasmaRerolled = false;
		hasManaRegen = false;
		firebreathRefreshRoll = false;
		fireboltCritMultiplier = PlayerPref.Instance.critMultiplier;
		inSafeZone = false;
		inPointCap = false;
		// ShowWeapons reads the renderers of sword and hammer, so both must be assigned in the
		// inspector.
		ShowWeapons();

	}

	// Update is called once per frame
	void Update() {


		// The else-if on the off flag makes deactivation run once when the timer runs out, not
		// every frame.
		if (SwordLifetime > 0)
			SwordLifetime -= Time.deltaTime;
		else if (!swordOff)
			DeactivateSword();

		if (HammerLifetime > 0)
			HammerLifetime -= Time.deltaTime;
		else if (!hammerOff)
			DeactivateHammer();

		// Unity runs a coroutine up to its first yield inside StartCoroutine, so fireboltRerolled
		// is already true when this returns. Later frames skip this block until the 0.2 s wait
		// ends, and the small boom is rerolled in the same beat.
		if (!fireboltRerolled)
		{
			StartCoroutine("RerollFirebolt");
			RerollFireboltSmallBoom();
		}
		// Both plasma coroutines start in any frame where plasmaRerolled is false, and each sets
		// it to false again after its 0.3 s wait.
		if (!plasmaRerolled)
		{
			StartCoroutine("RerollPlasma");
			StartCoroutine("RerollPlasma2");
		}
		if (PlayerPref.Instance.curMana <= 0)
			PlayerPref.Instance.curMana = 0;

		// Two thresholds are in play. The flag drops when curXP reaches maxXP, but LevelUp acts
		// only once curXP exceeds it, so at exactly maxXP LevelUp runs every frame and returns the
		// level unchanged.
		if (PlayerPref.Instance.curXP >= PlayerPref.Instance.maxXP)
			levelUpBoost = false;

		// LevelUp gains one level per call. After maxXP rises, the next frame checks again, so a
		// large XP gain climbs one level per frame.
		if (!levelUpBoost)
			PlayerPref.Instance.level = LevelUp(PlayerPref.Instance.curXP);


		// These clamps run after everything else, so values pushed past their limits elsewhere are
		// pulled back each frame; health is capped only from above here.
		if (PlayerPref.Instance.curMana > PlayerPref.Instance.maxMana)
			PlayerPref.Instance.curMana = PlayerPref.Instance.maxMana;
		if (PlayerPref.Instance.curMana < 0)
			PlayerPref.Instance.curMana = 0;
		if (PlayerPref.Instance.curHealth > PlayerPref.Instance.maxHealth)
			PlayerPref.Instance.curHealth = PlayerPref.Instance.maxHealth;
	}

	/// <summary>
	/// Adds adj to curHealth, so damage arrives as a negative number, and tag names the source for
	/// the hit statistics. damageTaken is updated from the raw adj before any perk changes it, so
	/// hits zeroed by meltdown still count.
	/// </summary>
	public void AddjustCurrentHealthPlayer(int adj, int tag)
	{
		damageTaken -= adj;

		if (PlayerPref.Instance.meltdownPerkC == 1 && meltdownSpell.Instance.meltdownActive) //invulnerable during meltdown
			adj = 0;

		// Perk C is checked before perk D, so with both set only this branch runs. Random.Range(0,
		// 100) gives 0–99, and the change applies only when the roll is above 25, so rolls 0–25
		// (26 of 100) skip it.
		if (PlayerPref.Instance.generalPerkC == 1) //perkC self heal, 25% chance
		{
			int rolledNumber = Random.Range(0, 100);
			if (rolledNumber > 25)
				PlayerPref.Instance.curHealth += adj;
			// SmallBlaster fires in every branch when firebreath is chosen with its perk C,
			// whether or not the hit landed.
			if (UI.Instance.firebreathChosen && PlayerPref.Instance.firebreathPerkC == 1)
				Firebreath.Instance.SmallBlaster(); //new firebreath perk
		}
		else if (PlayerPref.Instance.generalPerkD == 1) //reduces damage taken by 20%
		{
			// Examples: adj -15 gives -12, and adj -7 gives -5.6, which rounds to -6.
			float adj_add = adj * .8f;
			PlayerPref.Instance.curHealth += Mathf.RoundToInt(adj_add);
			if (UI.Instance.firebreathChosen && PlayerPref.Instance.firebreathPerkC == 1)
				Firebreath.Instance.SmallBlaster();
		}
		else
		{
			if (UI.Instance.firebreathChosen && PlayerPref.Instance.firebreathPerkC == 1)
				Firebreath.Instance.SmallBlaster();
			PlayerPref.Instance.curHealth += adj;
		}


		// Only the upper bound is enforced here; this method neither clamps curHealth below nor
		// checks for death.
		if (PlayerPref.Instance.curHealth > PlayerPref.Instance.maxHealth)
			PlayerPref.Instance.curHealth = PlayerPref.Instance.maxHealth;
		if (PlayerPref.Instance.maxHealth < 1)
			PlayerPref.Instance.maxHealth = 1;

		// Tags 1–13 each raise one PlayerPref counter. Any other tag is still stored in
		// takenHitTag but counts nothing.
		PlayerPref.Instance.takenHitTag = tag;

		if (tag == 1)
			PlayerPref.Instance.bitbotHit++;
		else if (tag == 2)
			PlayerPref.Instance.agressorHit++;
		else if (tag == 3)
			PlayerPref.Instance.boomerHit++;
		else if (tag == 4)
			PlayerPref.Instance.chargerHit++;
		else if (tag == 5)
			PlayerPref.Instance.tankHit++;
		else if (tag == 6)
			PlayerPref.Instance.spawnerHit++;
		else if (tag == 7)
			PlayerPref.Instance.cannonHit++;
		else if (tag == 8)
			PlayerPref.Instance.wallsHit++;
		else if (tag == 9)
			PlayerPref.Instance.barriersHit++;
		else if (tag == 10)
			PlayerPref.Instance.stormChargerhit++;
		else if (tag == 11)
			PlayerPref.Instance.mineHit++;
		else if (tag == 12)
			PlayerPref.Instance.manaSpherehit++;
		else if (tag == 13)
			PlayerPref.Instance.onjectHuntHit++;
	}

	/// <summary>
	/// Raises the level by one when xp is above maxXP, and returns PlayerPref's level either way.
	/// The new XP window starts at the old maxXP and widens by 100 plus 100 per level before the
	/// increment. Example: at level 3 with maxXP 600, minXP becomes 600 and maxXP 1000, then level
	/// becomes 4.
	/// </summary>
	int LevelUp(int xp)
	{
		if (xp > PlayerPref.Instance.maxXP)
		{
			levelUpBoost = true;
			//new stuff for XP buffer bar
			PlayerPref.Instance.minXP = PlayerPref.Instance.maxXP;
			PlayerPref.Instance.maxXP += 100 + PlayerPref.Instance.level * 100;
			PlayerPref.Instance.damage += 3;
			PlayerPref.Instance.baseCritChance += 0.5f;
			PlayerPref.Instance.maxHealth += 20;
			// The refill comes after maxHealth rises, so it fills to the new cap.
			PlayerPref.Instance.curHealth = PlayerPref.Instance.maxHealth;
			PlayerPref.Instance.curMana = PlayerPref.Instance.maxMana;
			PlayerPref.Instance.level += 1;
			AchievemntManager.Instance.LevelUpAchievement();
			LevelUpEffect();
			// Called after level is incremented, so any level it reads is the new one.
			ArenaMaster.Instance.DetermineEnemyCreditAndXP();

			// Each branch tests the level just reached. Levels 2–9 unlock one spell each, 10 and
			// 11 open rune sets, 12–19 raise each spell to level 2, and 20–27 raise each to level
			// 3. Levels outside 2–27 get only the stat gains above.
			if (PlayerPref.Instance.level == 2)
			{
				PlayerPref.Instance.igniteLocked = false;
				AchievemntManager.Instance.UnlockSpell("ignite");
				headsUp.Instance.checkIgnite = 1;
			}
			else if (PlayerPref.Instance.level == 3)
			{
				PlayerPref.Instance.meteorLocked = false;
				AchievemntManager.Instance.UnlockSpell("meteor");
				headsUp.Instance.checkMeteor = 1;
			}
			else if (PlayerPref.Instance.level == 4)
			{
				PlayerPref.Instance.sprintLocked = false;
				AchievemntManager.Instance.UnlockSpell("sprint");
				headsUp.Instance.checkSprint = 1;
			}
			else if (PlayerPref.Instance.level == 5)
			{
				PlayerPref.Instance.firebreathLocked = false;
				AchievemntManager.Instance.UnlockSpell("firebreath");
				headsUp.Instance.checkFirebreath = 1;
			}
			else if (PlayerPref.Instance.level == 6)
			{
				PlayerPref.Instance.plasmaLocked = false;
				AchievemntManager.Instance.UnlockSpell("plasma");
				headsUp.Instance.checkPlasma = 1;
			}
			else if (PlayerPref.Instance.level == 7)
			{
				PlayerPref.Instance.tornadoLocked = false;
				AchievemntManager.Instance.UnlockSpell("tornado");
				headsUp.Instance.checkTornado = 1;
			}
			else if (PlayerPref.Instance.level == 8)
			{
				PlayerPref.Instance.pillarLocked = false;
				AchievemntManager.Instance.UnlockSpell("pillar");
				headsUp.Instance.checkPillar = 1;
			}
			else if (PlayerPref.Instance.level == 9)
			{
				PlayerPref.Instance.meltdownLocked = false;
				AchievemntManager.Instance.UnlockSpell("meltdown");
				headsUp.Instance.checkMeltdown = 1;
			}
			else if (PlayerPref.Instance.level == 10)
			{
				AchievemntManager.Instance.UnlockSpell("Runes");
				AchievemntManager.Instance.UnlockSpell("GeneralRunes1");
				headsUp.Instance.checkGeneralPerks = 1;
			}
			else if (PlayerPref.Instance.level == 11)
			{
				AchievemntManager.Instance.UnlockSpell("FireboltRunes1");
				headsUp.Instance.checkFireboltPerks = 1;
			}
			else if (PlayerPref.Instance.level == 12)
			{
				PlayerPref.Instance.igniteLevel = 2;
				AchievemntManager.Instance.UpgradeSpell("ignite+");
				AchievemntManager.Instance.UnlockSpell("IgniteRunes1");
				headsUp.Instance.checkIgnitePerks = 1;
			}
			else if (PlayerPref.Instance.level == 13)
			{
				PlayerPref.Instance.meteorLevel = 2;
				AchievemntManager.Instance.UpgradeSpell("meteor+");
				AchievemntManager.Instance.UnlockSpell("MeteorRunes1");
				headsUp.Instance.checkMeteorPerks = 1;
			}
			else if (PlayerPref.Instance.level == 14)
			{
				PlayerPref.Instance.sprintLevel = 2;
				AchievemntManager.Instance.UpgradeSpell("sprint+");
				AchievemntManager.Instance.UnlockSpell("SprintRunes1");
				headsUp.Instance.checkSprintPerks = 1;
			}
			else if (PlayerPref.Instance.level == 15)
			{
				PlayerPref.Instance.firebreathLevel = 2;
				AchievemntManager.Instance.UpgradeSpell("firebreath+");
				AchievemntManager.Instance.UnlockSpell("FirebreathRunes1");
				headsUp.Instance.checkFirebreathPerks = 1;
			}
			else if (PlayerPref.Instance.level == 16)
			{
				PlayerPref.Instance.plasmaLevel = 2;
				AchievemntManager.Instance.UpgradeSpell("plasma+");
				AchievemntManager.Instance.UnlockSpell("PlasmaRunes1");
				headsUp.Instance.checkPlasmaPerks = 1;
			}
			else if (PlayerPref.Instance.level == 17)
			{
				PlayerPref.Instance.tornadoLevel = 2;
				AchievemntManager.Instance.UpgradeSpell("tornado+");
				AchievemntManager.Instance.UnlockSpell("TornadoRunes1");
				headsUp.Instance.checkTornadoPerks = 1;
			}
			else if (PlayerPref.Instance.level == 18)
			{
				PlayerPref.Instance.pillarLevel = 2;
				AchievemntManager.Instance.UpgradeSpell("pillar+");
				AchievemntManager.Instance.UnlockSpell("PillarRunes1");
				headsUp.Instance.checkPillarPerks = 1;
			}
			else if (PlayerPref.Instance.level == 19)
			{
				PlayerPref.Instance.meltdownLevel = 2;
				AchievemntManager.Instance.UpgradeSpell("meltdown+");
				AchievemntManager.Instance.UnlockSpell("MeltdownRunes1");
				headsUp.Instance.checkMeltdownPerks = 1;
			}
			else if (PlayerPref.Instance.level == 20)
			{
				PlayerPref.Instance.igniteLevel = 3;
				AchievemntManager.Instance.UpgradeSpell("ignite++");
				AchievemntManager.Instance.UnlockSpell("GeneralRunes2");
				AchievemntManager.Instance.UnlockSpell("IgniteRunes2");
				headsUp.Instance.checkIgnitePerks = 1;
				headsUp.Instance.checkGeneralPerks = 1;
			}
			else if (PlayerPref.Instance.level == 21)
			{
				PlayerPref.Instance.meteorLevel = 3;
				AchievemntManager.Instance.UpgradeSpell("meteor++");
				AchievemntManager.Instance.UnlockSpell("FireboltRunes2");
				AchievemntManager.Instance.UnlockSpell("MeteorRunes2");
				headsUp.Instance.checkFireboltPerks = 1;
				headsUp.Instance.checkMeteorPerks = 1;
			}
			else if (PlayerPref.Instance.level == 22)
			{
				PlayerPref.Instance.sprintLevel = 3;
				AchievemntManager.Instance.UpgradeSpell("sprint++");
				AchievemntManager.Instance.UnlockSpell("SprintRunes2");
				headsUp.Instance.checkSprintPerks = 1;
			}
			else if (PlayerPref.Instance.level == 23)
			{
				PlayerPref.Instance.firebreathLevel = 3;
				AchievemntManager.Instance.UpgradeSpell("firebreath++");
				AchievemntManager.Instance.UnlockSpell("FirebreathRunes2");
				headsUp.Instance.checkFirebreathPerks = 1;
			}
			else if (PlayerPref.Instance.level == 24)
			{
				PlayerPref.Instance.plasmaLevel = 3;
				AchievemntManager.Instance.UpgradeSpell("plasma++");
				AchievemntManager.Instance.UnlockSpell("PlasmaRunes2");
				headsUp.Instance.checkPlasmaPerks = 1;
			}
			else if (PlayerPref.Instance.level == 25)
			{
				PlayerPref.Instance.tornadoLevel = 3;
				AchievemntManager.Instance.UpgradeSpell("tornado++");
				AchievemntManager.Instance.UnlockSpell("TornadoRunes2");
				headsUp.Instance.checkTornadoPerks = 1;
			}
			else if (PlayerPref.Instance.level == 26)
			{
				PlayerPref.Instance.pillarLevel = 3;
				AchievemntManager.Instance.UpgradeSpell("pillar++");
				AchievemntManager.Instance.UnlockSpell("PillarRunes2");
				headsUp.Instance.checkPillarPerks = 1;
			}
			else if (PlayerPref.Instance.level == 27)
			{
				PlayerPref.Instance.meltdownLevel = 3;
				AchievemntManager.Instance.UpgradeSpell("meltdown++");
				AchievemntManager.Instance.UnlockSpell("MeltdownRunes2");
				headsUp.Instance.checkMeltdownPerks = 1;
			}
			return PlayerPref.Instance.level;
		}
		return PlayerPref.Instance.level;
	}






	/// <summary>
	/// Rebuilds damageData for the next firebolt, then keeps fireboltRerolled true for 0.2 s so
	/// Update does not restart it sooner. A hit crits when a 0–99 roll is below critChance, so
	/// critChance 25 crits on 25 of 100 rolls.
	/// </summary>
	IEnumerator RerollFirebolt()
	{	
		fireboltRerolled = true;
		damageData.Clear ();

		rolledNumber = Random.Range (0, 100);
		if (rolledNumber < PlayerPref.Instance.critChance)
		{
			// Example: Fireboltdamage 10 with critMultiplier 2 gives 20. With firebolt perk C, a
			// second roll below fireboltChanceForExtraDamage multiplies that by 5, giving 100.
			int critDamage = PlayerPref.Instance.Fireboltdamage * PlayerPref.Instance.critMultiplier; //to not apply to list, add list after
			if (PlayerPref.Instance.fireboltPerkC == 1)
			{
				rolledNumberForPerkC = Random.Range(0, 100);
				if (rolledNumberForPerkC < PlayerPref.Instance.fireboltChanceForExtraDamage)
				{
					damageData.Add (critDamage * 5); //damage
					damageData.Add (1); //bool crit
					damageData.Add (1); //num projectiles
				}
				else
				{
					damageData.Add (critDamage); //damage
					damageData.Add (1); //bool crit
					damageData.Add (1); //num projectiles
				}
			}
			else
			{
				damageData.Add (critDamage); //damage
				damageData.Add (1); //bool crit
				damageData.Add (1); //num projectiles
			}
		}
		else
		{
			// The non-crit path applies the same perk C roll to the base damage: 10 becomes 50
			// when the roll succeeds.
			if (PlayerPref.Instance.fireboltPerkC == 1)
			{
				rolledNumberForPerkC = Random.Range(0, 100);
				if (rolledNumberForPerkC < PlayerPref.Instance.fireboltChanceForExtraDamage)
				{
					damageData.Add (PlayerPref.Instance.Fireboltdamage * 5); //damage
					damageData.Add (0); //bool crit
					damageData.Add (1); //num projectiles
				}
				else
				{
					damageData.Add (PlayerPref.Instance.Fireboltdamage); //damage
					damageData.Add (0); //bool crit
					damageData.Add (1); //num projectiles
				}
			}
			else
			{
				damageData.Add (PlayerPref.Instance.Fireboltdamage); //damage
				damageData.Add (0); //bool crit
				damageData.Add (1); //num projectiles
			}		
		}
		yield return new WaitForSeconds (0.2f);
		fireboltRerolled = false;
	}

	/// <summary>
	/// Same three-int layout at a third of firebolt damage, rounded before the crit multiplier:
	/// Fireboltdamage 10 gives 3, or 6 with critMultiplier 2. It has no wait of its own and only
	/// runs when Update starts RerollFirebolt.
	/// </summary>
	void RerollFireboltSmallBoom()
	{	
		fireboltSmallBoom.Clear ();

		rolledNumber = Random.Range (0, 100);
		if (rolledNumber < PlayerPref.Instance.critChance)
		{
			int critDamage = Mathf.RoundToInt(PlayerPref.Instance.Fireboltdamage / 3f) * PlayerPref.Instance.critMultiplier; //to not apply to list, add list after
			fireboltSmallBoom.Add(critDamage); //damage
			fireboltSmallBoom.Add (1); //bool crit
			fireboltSmallBoom.Add (1); //num projectiles
		}
		else
		{
			fireboltSmallBoom.Add (Mathf.RoundToInt(PlayerPref.Instance.Fireboltdamage / 3f)); //damage
			fireboltSmallBoom.Add (0); //bool crit
			fireboltSmallBoom.Add (1); //num projectiles
		}
	}


	/// <summary>
	/// Sets plasmaDamage from plasmaLevel as baseDamage times 3, 4 or 5, and writes it negated.
	/// Example: baseDamage 10 at level 2 gives 40, stored as -40, or -80 on a crit with multiplier
	/// 2. Any other plasmaLevel keeps the previous plasmaDamage.
	/// </summary>
	IEnumerator RerollPlasma()
	{	
		if (PlayerPref.Instance.plasmaLevel == 1)
			plasmaDamage = Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 3f);
		else if (PlayerPref.Instance.plasmaLevel == 2)
			plasmaDamage = Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 4f);
		else if (PlayerPref.Instance.plasmaLevel == 3)
			plasmaDamage = Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 5f);

		fireboltRerolled = true;
		PlasmaDamageData.Clear ();
		rolledNumber = Random.Range (0, 100);
		if (rolledNumber < PlayerPref.Instance.critChance)
		{
			int critDamage = plasmaDamage * PlayerPref.Instance.critMultiplier; //to not apply to list, add list after
			PlasmaDamageData.Add (-critDamage); //damage
			PlasmaDamageData.Add (1); //bool crit
			PlasmaDamageData.Add (5); //num projectiles
		}
		else
		{
			PlasmaDamageData.Add (-plasmaDamage); //damage
			PlasmaDamageData.Add (0); //bool crit
			PlasmaDamageData.Add (5); //num projectiles
		}
		yield return new WaitForSeconds (0.3f);
		plasmaRerolled = false;
	}

	//second plasma for meltdown
	IEnumerator RerollPlasma2()
	{	
		fireboltRerolled = true;
		PlasmaDamageData2.Clear ();
		// Damage here is fixed at baseDamage times 4 whatever plasmaLevel is, negated with 5
		// projectiles as in RerollPlasma. The meltdown and normal branches apply the same formula.
		rolledNumber = Random.Range (0, 100);

		//normal calc
		if (!meltdownSpell.Instance.meltdownActive)
		{
			if (rolledNumber < PlayerPref.Instance.critChance)
			{
				int critDamage = Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 4f) * PlayerPref.Instance.critMultiplier; //to not apply to list, add list after
				PlasmaDamageData2.Add (-critDamage); //damage
				PlasmaDamageData2.Add (1); //bool crit
				PlasmaDamageData2.Add (5); //num projectiles
			}
			else
			{
				PlasmaDamageData2.Add (-Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 4f)); //damage
				PlasmaDamageData2.Add (0); //bool crit
				PlasmaDamageData2.Add (5); //num projectiles
			}
			yield return new WaitForSeconds (0.3f);
			plasmaRerolled = false;
		}
		else
		{
			if (rolledNumber < PlayerPref.Instance.critChance)
			{
				int critDamage = Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 4f) * PlayerPref.Instance.critMultiplier; //to not apply to list, add list after
				PlasmaDamageData2.Add (-critDamage); //damage
				PlasmaDamageData2.Add (1); //bool crit
				PlasmaDamageData2.Add (5); //num projectiles
			}
			else
			{
				PlasmaDamageData2.Add (-Mathf.RoundToInt(PlayerPref.Instance.baseDamage * 4f)); //damage
				PlasmaDamageData2.Add (0); //bool crit
				PlasmaDamageData2.Add (5); //num projectiles
			}
			yield return new WaitForSeconds (0.3f);
			plasmaRerolled = false;
		}
	}


	void checkSafeZone(bool check)
	{
		inSafeZone = check;
	}

	void checkPointCap(bool check)
	{
		inPointCap = check;
	}

	/// <summary>
	/// Kill hook: with pillar perk D and a pillar present, it triggers the pillar's area stun;
	/// otherwise it does nothing.
	/// </summary>
	public void ScoreKill()
	{
		if (PlayerPref.Instance.pillarPerkD == 1 && pillarSpawn.Instance.pillarPresent)
			Pillar.Instance.AOEstun ();
	}
		


	/// <summary>
	/// Perk A takes precedence, so with both A and B set only the sword activates. Calling again
	/// while a weapon is active restarts its 5 s timer.
	/// </summary>
	public void ActivateWeapon()
	{
		if (PlayerPref.Instance.generalPerkA == 1)
			ActivateSword ();
		else if (PlayerPref.Instance.generalPerkB == 1)
			ActivateHammer ();
	}

	public void ActivateSword()
	{
		swordOff = false;
		SwordLifetime = 5f;
		// Sword damage is taken as twice damage at activation, so a level-up during the buff does
		// not change it until the next activation; DeactivateSword zeroes it.
		PlayerPref.Instance.swordDamage = PlayerPref.Instance.damage * 2;
		sword.renderer.material = activeSwordMaterial;
	}

	public void DeactivateSword()
	{
		swordOff = true;
		PlayerPref.Instance.swordDamage = 0;
		sword.renderer.material = inactiveSwordMaterial;
	}

	public void ActivateHammer()
	{
		hammerOff = false;
		hammer.renderer.material = activeHammerMaterial;
		HammerLifetime = 5f;
	}

	public void DeactivateHammer()
	{
		hammerOff = true;
		hammerMatScroll.Instance.uvOffset = Vector2.zero;
		hammer.renderer.material = inactiveHammerMaterial;
	}

	/// <summary>
	/// Called once from Start. Perks A and B reveal the weapon meshes, perk C shows light armor and
	/// sets move speed 35, and perk D shows heavy armor. Nothing here hides pieces, so that needs
	/// the hide methods.
	/// </summary>
	void ShowWeapons()
	{
		if (PlayerPref.Instance.generalPerkA == 1 && !sword.renderer.enabled)
			sword.renderer.enabled = true;
		if (PlayerPref.Instance.generalPerkB == 1 && !hammer.renderer.enabled)
			hammer.renderer.enabled = true;
		if (PlayerPref.Instance.generalPerkC == 1)
			setLightArmorSpeed ();
		if (PlayerPref.Instance.generalPerkD == 1)
			showHeavyArmor ();
	}

	/// <summary>
	/// Each GameObject.Find must match an active object with that name, because Find returns null
	/// otherwise and the .transform access throws. The speed of 35 compares with the 25 set by
	/// setNormalMoveSpeed.
	/// </summary>
	public void setLightArmorSpeed()
	{
		Transform helm = GameObject.Find ("Helm1").transform;
		Transform chest = GameObject.Find ("Chestplate1").transform;
		Transform shoulder = GameObject.Find ("Shoulder1").transform;
		Transform rBoot = GameObject.Find ("RightBoot1").transform;
		Transform lBoot = GameObject.Find ("Boot1").transform;
		Transform hand = GameObject.Find ("Handguard1").transform;
		helm.renderer.enabled = true;
		chest.renderer.enabled = true;
		shoulder.renderer.enabled = true;
		rBoot.renderer.enabled = true;
		lBoot.renderer.enabled = true;
		hand.renderer.enabled = true;
		PlayerPref.Instance.moveSpeed = 35;
	}
	/// <summary>
	/// Hides Chestplate1 and Handguard1, which showHeavyArmor also uses, so calling this while
	/// heavy armor is shown hides those two pieces too. Move speed is left as it is.
	/// </summary>
	public void hideLightArmor()
	{
		Transform helm = GameObject.Find ("Helm1").transform;
		Transform chest = GameObject.Find ("Chestplate1").transform;
		Transform shoulder = GameObject.Find ("Shoulder1").transform;
		Transform rBoot = GameObject.Find ("RightBoot1").transform;
		Transform lBoot = GameObject.Find ("Boot1").transform;
		Transform hand = GameObject.Find ("Handguard1").transform;
		helm.renderer.enabled = false;
		chest.renderer.enabled = false;
		shoulder.renderer.enabled = false;
		rBoot.renderer.enabled = false;
		lBoot.renderer.enabled = false;
		hand.renderer.enabled = false;
	}
	public void showHeavyArmor()
	{
		Transform helm = GameObject.Find ("heavyHelm").transform;
		Transform chest = GameObject.Find ("Chestplate1").transform;
		Transform shoulderL = GameObject.Find ("heavyShoulderLeft").transform;
		Transform shoulderR = GameObject.Find ("heavyShoulderRight").transform;
		Transform bootL = GameObject.Find ("heavyLeftBoot").transform;
		Transform bootR = GameObject.Find ("heavyRightBoot").transform;
		Transform handguardL = GameObject.Find ("Handguard1").transform;
		Transform handguardR = GameObject.Find ("Handguard2").transform;
		helm.renderer.enabled = true;
		chest.renderer.enabled = true;
		shoulderL.renderer.enabled = true;
		shoulderR.renderer.enabled = true;
		bootL.renderer.enabled = true;
		bootR.renderer.enabled = true;
		handguardL.renderer.enabled = true;
		handguardR.renderer.enabled = true;
	}
	public void hideHeavyArmor()
	{
		Transform helm = GameObject.Find ("heavyHelm").transform;
		Transform chest = GameObject.Find ("Chestplate1").transform;
		Transform shoulderL = GameObject.Find ("heavyShoulderLeft").transform;
		Transform shoulderR = GameObject.Find ("heavyShoulderRight").transform;
		Transform bootL = GameObject.Find ("heavyLeftBoot").transform;
		Transform bootR = GameObject.Find ("heavyRightBoot").transform;
		Transform handguardL = GameObject.Find ("Handguard1").transform;
		Transform handguardR = GameObject.Find ("Handguard2").transform;
		helm.renderer.enabled = false;
		chest.renderer.enabled = false;
		shoulderL.renderer.enabled = false;
		shoulderR.renderer.enabled = false;
		bootL.renderer.enabled = false;
		bootR.renderer.enabled = false;
		handguardL.renderer.enabled = false;
		handguardR.renderer.enabled = false;
	}
	public void setNormalMoveSpeed()
	{
		PlayerPref.Instance.moveSpeed = 25;
	}

	/// <summary>
	/// Spawns the effect at its spawn point and parents it to the player, so it follows the
	/// player's movement.
	/// </summary>
	void LevelUpEffect()
	{
		Transform LevelUpEffectTransform = Instantiate (levelUpEffect, levelUpEffectSpawn.position, transform.rotation) as Transform;
		LevelUpEffectTransform.parent = transform;
	}

	/// <summary>
	/// Must be run with StartCoroutine. StopTime is started on UI.Instance rather than here, so it
	/// keeps running after this object is deactivated at the end.
	/// </summary>
	public IEnumerator Death()
	{		
		hasDied = true;
		Instantiate (deathExplosion, transform.position, transform.rotation);
		// Stops the particle system on every object tagged particleCylinder, so each of them needs
		// a ParticleSystem component.
		GameObject[] particleCylinders = GameObject.FindGameObjectsWithTag ("particleCylinder");
		foreach(GameObject cylinder in particleCylinders)
		{
			ParticleSystem ps = cylinder.GetComponent<ParticleSystem> ();
			ps.Stop();
		}

		UI.Instance.StartCoroutine ("StopTime");
		GameObject playerModel = GameObject.Find ("Base HumanPelvis");
		playerModel.renderer.enabled = false;
		this.gameObject.active = false;

		yield return new WaitForSeconds (2f);

	}



}
