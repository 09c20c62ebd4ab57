/*
 * Runs an arena's wave loop as a scene singleton. Awake fills the spawn point, objective, arena
 * enchant and mob lists and picks four mob prefabs. Start derives rewards, spawn chances and enemy
 * stats from the wave and PlayerPref.Instance. Each frame, while canSpawn is set and no tutorial
 * runs, Update starts SpawnManager, or ChallengeWave on every nthRoundToSpawnChallenges-th wave;
 * both clear canSpawn first, so only one pass starts per wave. Once waveDone is set and
 * mobsSpawned reads zero, Update calls NextRound, which raises wave, recomputes every wave-based
 * value and rerolls the mob prefabs, then reopens canSpawn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The public HP, damage, credit and XP fields are rewritten at Start and on every NextRound, so a
/// value read before a round change still reflects the previous wave.
/// </summary>
public class ArenaMaster : MonoBehaviour
{
    public bool ArenaMasterActive;
    public Transform warning1;
    public Transform warning2;
    public Transform warning3;
    public Transform warning4;
    public Transform warning5;
    public bool manaTankChallenge;

    public int chanceToSpawnArenaEnchantInt;
	/// <summary>
	/// Only its rotation is used, as the rotation of the objective that ChallengeWave places at the
	/// world origin.
	/// </summary>
	public Transform arenaEnchantSpawn;
	public Transform manaTank;
    /// <summary>
    /// These prefabs are placed into objectives and arenaEnchants in Awake, and the order there
    /// decides which field sits at which index.
    /// </summary>
    public Transform partSearch;
	public Transform safeZone;
	public Transform pointCap;
	public Transform powerCores;
    public Transform manaSphere;
	public Transform spawners;
	public Transform turrets;
	public Transform warpCannon;
	public Transform stormChargers;
    public Transform boomBalls;
	public Transform minefield;
	public Transform revolvingWalls;
    public Transform sentry;
    public Transform waller;

    /// <summary>
    /// Holds the last count computed by set1Enchant, set2Enchants or set3Enchants from the digits
    /// of wave; the enchant counters chosen by code are copied from it.
    /// </summary>
    public int howManyEcnhantedEnemiesToSpawn;

    #region Enemy stuff

    #region Reward/Experience
    /// <summary>
    /// Rewritten from maxXP - minXP in Start and again in DetermineEnemyCreditAndXP on each
    /// NextRound.
    /// </summary>
    public float AgressorXPvalue;
    public float BitbotXPvalue;
    public float BoomerXPvalue;
    public float ChargerXPvalue;
    public float TankXPvalue;
    public float SpawnerXPvalue;
    
    /// <summary>
    /// Credit rewards grow linearly with wave; DetermineEnemyCreditAndXP recomputes them.
    /// </summary>
    public float bitbotCreditValue;
    public float boomerCreditValue;
    public float agressorCreditValue;
    public float chargerCreditValue;
    public float tankCreditValue;
    public float spawnerCreditValue;
    
    public int enchantCreditBonus;
    #endregion


    /// <summary>
    /// Percent chance that a wave also starts SpawnTank, compared in SpawnManager against a roll of
    /// 0 to 99; set to wave * 2, so wave 5 gives 10 percent and wave 50 or later always spawns a
    /// tank.
    /// </summary>
    public float chanceToSpawnTank;
    /// <summary>
    /// Loop bound for SpawnTank; kept at 1, so the float comparison lets the loop run once and
    /// place one tank.
    /// </summary>
    public float numberOfTanksToSpawn;

    public float chanceToSpawnTurrets;

    public float chanceToSpawnChargers;
    /// <summary>
    /// Iterations of SpawnChargers, each placing one charger at each of the four air points; set to
    /// level * 2 in Start.
    /// </summary>
    public float numberOfChargersToSpawn;
    #endregion

    int chanceToSpawnSpawners;
    /// <summary>
    /// Wave divisors, both overwritten in Start regardless of Inspector values. With 5, every fifth
    /// wave goes to ChallengeWave in Update. With 3, SpawnManager adds arena enchants on waves
    /// divisible by 3 in scene 1.
    /// </summary>
    public int nthRoundToSpawnChallenges;
    public int nthRoundToSpawnArenaEnchants;

    #region Rounds
    /// <summary>
    /// Current round, starting at 1; NextRound increments it, and every wave-scaled value is
    /// recomputed from it.
    /// </summary>
    public int wave;
    /// <summary>
    /// Number of spawn ticks in the running pass, not a total mob count: each tick places one mob
    /// per active spawn point.
    /// </summary>
    public int mobsToSpawn;
    /// <summary>
    /// Must read zero, together with waveDone, before Update advances the round; this class only
    /// sets it to zero in Awake.
    /// </summary>
    public int mobsSpawned;
    /// <summary>
    /// canSpawn gates Update from starting a spawn pass, and waveDone marks that the current pass
    /// has finished placing mobs.
    /// </summary>
    public bool waveDone;
    public bool canSpawn;
    /// <summary>
    /// True for the whole run of SpawnChargers.
    /// </summary>
    public bool spawningChargers;
    #endregion

    #region Spawnpoints
    /// <summary>
    /// Dedicated points used only by Tutorial case 6 for the two spawners.
    /// </summary>
    public Transform SpawnerSpawnPoint1;
    public Transform SpawnerSpawnPoint2;
    public Transform SpawnPoint1;
	public Transform SpawnPoint2;
    public Transform SpawnPoint3;
    public Transform SpawnPoint4;
    public Transform SpawnPoint5;
    /// <summary>
    /// Chargers are placed only at these air points, both in Tutorial case 4 and in SpawnChargers.
    /// </summary>
    public Transform SpawnPoint1air;
    public Transform SpawnPoint2air;
    public Transform SpawnPoint3air;
    public Transform SpawnPoint4air;

    public Transform turretSpawnPoint1;
    public Transform turretSpawnPoint2;
    public Transform turretSpawnPoint3;
    public Transform turretSpawnPoint4;
    #endregion

    #region Mobprefabs
    /// <summary>
    /// SpawnTank leaves its last random pick here.
    /// </summary>
    public Transform ChosenSpawnPoint1;
    public Transform ChosenSpawnPoint2;
    public Transform ChosenSpawnPoint3;
    public Transform ChosenSpawnPoint4;
    public Transform boomer;
    public Transform charger;
    public Transform agressor;
    public Transform bitbot;
    public Transform tank;
    public Transform spawner;
    public Transform turret;
    /// <summary>
    /// Prefabs for SpawnManager's four spawn slots, each drawn from the first three entries of
    /// mobList in Awake and again on each NextRound.
    /// </summary>
    public Transform MobA;
    public Transform MobB;
    public Transform MobC;
    public Transform MobD;
    #endregion

    /// <summary>
    /// Scratch list of distinct arena enchant indices; ChallengeWave and AddChellenge empty it
    /// after each use.
    /// </summary>
    public List<int> chosenArenaEnchants = new List<int>();
    /// <summary>
    /// Six entries after Awake, which matches the Random.Range(0, 6) draw in ChallengeWave.
    /// </summary>
    public List<Transform> objectives = new List<Transform>(); 
    /// <summary>
    /// Eight entries after Awake, indexed by the 0-7 draws in ChallengeWave and AddChellenge.
    /// </summary>
    public List<Transform> arenaEnchants = new List<Transform>();
    /// <summary>
    /// After RandomizeEnchants it always holds 1, 2, 3 and 4 in a random order.
    /// </summary>
    public List<int> chosenEnchants = new List<int>();  
    /// <summary>
    /// Order is bitbot, boomer, agressor, tank; index 3, the tank, lies outside the Random.Range(0,
    /// 3) draws for the mob slots.
    /// </summary>
    public List<Transform> mobList = new List<Transform>(); 
    /// <summary>
    /// Ground spawn points in the fixed order 1 to 5. SpawnManager's scene 2 path and SpawnTank
    /// index into it, so the order set in Awake decides which transform each index means.
    /// </summary>
    List<Transform> spawnPointList = new List<Transform>();

    #region Instance
    /// <summary>
    /// Assigned in Awake; if more than one ArenaMaster wakes, the last one to wake wins.
    /// </summary>
    public static ArenaMaster Instance;
    /// <summary>
    /// While true, Update starts no spawn pass.
    /// </summary>
    public bool tutorial;
    public bool extermination;
    public int manaBurnersToSpawn;
    public int extraSpeedToSpawn;
    public int enforcersSpeedToSpawn;
    public int mineLayerToSpawn;
    public int overloadedToSpawn;
    #endregion


    #region enemy HP
    /// <summary>
    /// Recomputed by DetermineEnemyHP at Start and on each NextRound.
    /// </summary>
    public int bitbotHP;
    public int agressorHP;
    public int boomerHP;
    public int tankHP;
    public int spawnerHP;
    public int roamingBallHP;
    #endregion

    #region Enemy Dmg
    public int bitbotDmg;
    public int agressorDmg;
    public int boomerDmg;
    public int tankDmg;
    public int spawnerDmg;
    public int chargerDmg;

    public int roamingBallDmg;
    #endregion

    #region Objectives DMG
    /// <summary>
    /// All of these copy agressorDmg in DetermineEnemyHP.
    /// </summary>
    public int objectHuntDmg;
    public int warpCannonDamage;
    public int wallsDamage;
    public int barriersDamage;
    public int mineDamage;
    public int manaSphereDamage;
    #endregion

    public int chanceToDropPowerup;

    /// <summary>
    /// Runs before Start, so the lists and the first mob picks exist before Start derives values.
    /// The public lists are appended to, not cleared, so entries assigned in the Inspector would
    /// stay ahead of these and shift every index used below.
    /// </summary>
    void Awake()
    {
        spawningChargers = false;
        tutorial = false;
        chanceToDropPowerup = 10;
        Instance = this;
        canSpawn = true;
        waveDone = false;
        wave = 1;
        mobsToSpawn = 0;
        mobsSpawned = 0;
        manaBurnersToSpawn = 0;
        extraSpeedToSpawn = 0;
        enforcersSpeedToSpawn = 0;
        #region list_for_spawnpoints
        // SpawnManager and SpawnTank read this order by index, so indices 0-4 mean SpawnPoint1 to
        // SpawnPoint5.
        spawnPointList.Add(SpawnPoint1);
        spawnPointList.Add(SpawnPoint2);
        spawnPointList.Add(SpawnPoint3);
        spawnPointList.Add(SpawnPoint4);
        spawnPointList.Add(SpawnPoint5);
        #endregion

        #region objectives_list
        // ChallengeWave draws one of these six with Random.Range(0, 6), so adding an objective
        // also needs that bound raised.
        objectives.Add(safeZone);
        objectives.Add(pointCap);
        objectives.Add(powerCores);
        objectives.Add(manaSphere);

        objectives.Add(partSearch);

        objectives.Add(manaTank);
        
        #endregion

        #region arenaEnchants_list
        // The enchant pickers draw distinct indices with Random.Range(0, 8), so adding or removing
        // an entry needs those bounds changed too.
        arenaEnchants.Add(spawners);
        arenaEnchants.Add(turrets);
        arenaEnchants.Add(stormChargers);
        arenaEnchants.Add(boomBalls);
        arenaEnchants.Add(minefield);
        arenaEnchants.Add(revolvingWalls);
        arenaEnchants.Add(waller);

        arenaEnchants.Add(warpCannon);
        #endregion
        #region mobtypes
        mobList.Add(bitbot);
        mobList.Add(boomer);
        mobList.Add(agressor);
        mobList.Add(tank);

        // The integer Random.Range excludes its upper bound, so each slot gets index 0, 1 or 2:
        // bitbot, boomer or agressor. Slots can repeat; for example, all four can be boomer.
        MobA = mobList[Random.Range(0, 3)];
        MobB = mobList[Random.Range(0, 3)];
        MobC = mobList[Random.Range(0, 3)];
        MobD = mobList[Random.Range(0, 3)];
        #endregion
    }

    /// <summary>
    /// Runs after Awake, so wave is already 1 when the credit, chance and HP formulas read it.
    /// </summary>
    void Start()
    {
        manaTankChallenge = false;
        ArenaMasterActive = false;
        extermination = false;
        DetermineEnemyCreditAndXP();

        #region enemy_XP_rewards

        // XP rewards are rounded fractions of maxXP - minXP. With a span of 100, agressor and
        // bitbot give 12, boomer gives 10, and tank and spawner give 20; chargers always give 1.
        AgressorXPvalue = Mathf.RoundToInt((PlayerPref.Instance.maxXP - PlayerPref.Instance.minXP) * 0.12F);
        BitbotXPvalue = Mathf.RoundToInt((PlayerPref.Instance.maxXP - PlayerPref.Instance.minXP) * 0.12F);
        ChargerXPvalue = 1.0F;
        BoomerXPvalue = Mathf.RoundToInt((PlayerPref.Instance.maxXP - PlayerPref.Instance.minXP) * 0.10F);
        TankXPvalue = Mathf.RoundToInt((PlayerPref.Instance.maxXP - PlayerPref.Instance.minXP) * 0.20F);
        SpawnerXPvalue = Mathf.RoundToInt((PlayerPref.Instance.maxXP - PlayerPref.Instance.minXP) * 0.20F);
        #endregion

        RandomizeEnchants();
        #region spawn_chance_control
        // These assignments replace any Inspector values each time the component starts.
        nthRoundToSpawnChallenges = 5;
        nthRoundToSpawnArenaEnchants = 3;
        enchantCreditBonus = 2;
        // At wave 1 and level 3 this gives spawners 2, tank 2, turrets 1 + 6 = 7 and chargers 3,
        // and numberOfChargersToSpawn becomes 6.
        chanceToSpawnSpawners = wave *2;
        chanceToSpawnTank = (wave * 2);
        chanceToSpawnTurrets = (wave + PlayerPref.Instance.level * 2);
        chanceToSpawnChargers = (wave * 3);
        numberOfTanksToSpawn = 1;
        numberOfChargersToSpawn = PlayerPref.Instance.level * 2;
        #endregion
        // Called last, so HP and damage use wave 1 and the current player level.
        DetermineEnemyHP();
    }

    void Update()
    {
        #region spawn_manager
        // StartCoroutine runs SpawnManager up to its first yield at once, and SpawnManager clears
        // canSpawn before that yield. So this branch fires once per wave, not every frame.
        // ChallengeWave also clears canSpawn synchronously.
        if (!tutorial && canSpawn)
        {
            // With nthRoundToSpawnChallenges at 5, waves 1-4 and 6-9 use SpawnManager, while waves
            // 5, 10, 15 and so on go to ChallengeWave.
            if (wave % nthRoundToSpawnChallenges != 0)
            {
                StartCoroutine(SpawnManager(wave));
            }
            else if (wave % nthRoundToSpawnChallenges == 0 && wave >= 1)
            {
                ChallengeWave();
            }
            else if (wave % nthRoundToSpawnChallenges == 0 && wave <= 5)
            {
                StartCoroutine(SpawnManager(wave));
            }
        }
        #endregion

        // The round advances only when the pass has finished and mobsSpawned is zero. canSpawn is
        // reopened after NextRound, so the next pass sees the new wave's values.
        if (mobsSpawned == 0 && waveDone)
        {
            NextRound();
            canSpawn = true;
        }
    }

	#region spawn_handling

    /// <summary>
    /// Scripted teaching waves keyed by wave number, 1 to 6; a value outside that range falls
    /// through the switch and ends at once. Each case waits a second, raises the UI announcement
    /// flags for the new enemy type, spawns a fixed set on a timer, waits five seconds and sets
    /// waveDone.
    /// </summary>
    IEnumerator Tutorial(int Wave)
    {
        switch (Wave)
        {
            case 1:
                canSpawn = false;

                yield return new WaitForSeconds(1f);
                UI.Instance.skillPause = true;
                UI.Instance.UIannouncement = true;
                UI.Instance.showBitbot = true;
                // Ten ticks of two bitbots, 2 seconds apart, give 20 bitbots over 20 seconds.
                mobsToSpawn = 10;
                for (int i = 0; i < mobsToSpawn; i++)
                {
                    Instantiate(bitbot, SpawnPoint1.position, SpawnPoint1.rotation);
                    Instantiate(bitbot, SpawnPoint2.position, SpawnPoint2.rotation);
                    yield return new WaitForSeconds(2);
                }
                yield return new WaitForSeconds(5);
                waveDone = true;
                break;

            case 2:
                canSpawn = false;
                waveDone = false;

                yield return new WaitForSeconds(1f);
                UI.Instance.skillPause = true;
                UI.Instance.UIannouncement = true;
                UI.Instance.showAgressor = true;
                mobsToSpawn = 10;
                for (int i = 0; i < mobsToSpawn; i++)
                {
                    Instantiate(bitbot, SpawnPoint1.position, SpawnPoint1.rotation);
                    Instantiate(agressor, SpawnPoint2.position, SpawnPoint2.rotation);
                    yield return new WaitForSeconds(2);
                }
                yield return new WaitForSeconds(5);
                waveDone = true;
                break;

            case 3:
                canSpawn = false;
                waveDone = false;

                yield return new WaitForSeconds(1f);
                UI.Instance.skillPause = true;
                UI.Instance.UIannouncement = true;
                UI.Instance.showBoomer = true;
                mobsToSpawn = 10;
                for (int i = 0; i < mobsToSpawn; i++)
                {
                    Instantiate(bitbot, SpawnPoint1.position, SpawnPoint1.rotation);
                    Instantiate(agressor, SpawnPoint2.position, SpawnPoint2.rotation);
                    Instantiate(boomer, SpawnPoint3.position, SpawnPoint3.rotation);
                    yield return new WaitForSeconds(2);
                }
                yield return new WaitForSeconds(5);
                waveDone = true;
                break;

            case 4:
                canSpawn = false;
                waveDone = false;
                mobsToSpawn = 10;
                yield return new WaitForSeconds(1f);
                UI.Instance.skillPause = true;
                UI.Instance.UIannouncement = true;
                UI.Instance.showCharger = true;
                // Each tick places three ground mobs and four chargers at the air points, so ten
                // ticks give 70 mobs over 20 seconds.
                for (int i = 0; i < mobsToSpawn; i++)
                {
                    Instantiate(bitbot, SpawnPoint1.position, SpawnPoint1.rotation);
                    Instantiate(agressor, SpawnPoint2.position, SpawnPoint2.rotation);
                    Instantiate(boomer, SpawnPoint3.position, SpawnPoint3.rotation);
                    Instantiate(charger, SpawnPoint1air.position, SpawnPoint1air.rotation);
                    Instantiate(charger, SpawnPoint2air.position, SpawnPoint2air.rotation);
                    Instantiate(charger, SpawnPoint3air.position, SpawnPoint3air.rotation);
                    Instantiate(charger, SpawnPoint4air.position, SpawnPoint4air.rotation);
                    yield return new WaitForSeconds(2);
                }
                yield return new WaitForSeconds(5);
                waveDone = true;
                break;

            case 5:
                canSpawn = false;
                waveDone = false;
                mobsToSpawn = 10;

                yield return new WaitForSeconds(1f);
                UI.Instance.skillPause = true;
                UI.Instance.UIannouncement = true;
                UI.Instance.showTank = true;
                // The single tank is placed before the bitbot ticks begin.
                Instantiate(tank, SpawnPoint2.position, SpawnPoint2.rotation);
                for (int i = 0; i < mobsToSpawn; i++)
                {
                    Instantiate(bitbot, SpawnPoint1.position, SpawnPoint1.rotation);
                    yield return new WaitForSeconds(2);
                }
                yield return new WaitForSeconds(5);
                waveDone = true;
                break;

            case 6:
                canSpawn = false;
                waveDone = false;

                yield return new WaitForSeconds(1f);
                UI.Instance.skillPause = true;
                UI.Instance.UIannouncement = true;
                UI.Instance.showSpawner = true;
                Instantiate(spawner, SpawnerSpawnPoint1.position, SpawnerSpawnPoint1.rotation);
                Instantiate(spawner, SpawnerSpawnPoint2.position, SpawnerSpawnPoint2.rotation);
                yield return new WaitForSeconds(5);
                waveDone = true;
                // Clearing tutorial here lets Update's normal spawn path run again once the last
                // case finishes.
                tutorial = false;
                break;                									
        }
    }

    /// <summary>
    /// The wave parameter shadows the field, and Update passes the field, so both hold the same
    /// value. The scene build index decides the pattern: scene 1 uses four fixed points with wave
    /// brackets, scene 2 shuffles the five points, and any other scene places no mobs.
    /// </summary>
    IEnumerator SpawnManager(int wave)
    {
        // Cleared before the first yield, so Update does not start a second pass in the same
        // frame.
        canSpawn = false;
        waveDone = false;

        AchievemntManager.Instance.UnlockAchievement(AchievemntManager.Instance.logo, "Wave " + wave);

        // A roll of 0-99 is compared with chanceToSpawnTank; SpawnTank runs alongside this
        // coroutine rather than blocking it.
        int rolledNumberTank = Random.Range(0, 100);
        if (rolledNumberTank < chanceToSpawnTank)
        {
            StartCoroutine("SpawnTank");           
        }

        yield return new WaitForSeconds(1f);
		// Defaults to 4 and also sets the final wait before waveDone, so in a scene other than 1
		// or 2 the pass just waits 5 seconds in total.
		int spawnWait = 4;
        if (Application.loadedLevel == 1)
        {
            // Below wave 10 there are 3 ticks 4 s apart; waves 10-19 give 4 ticks 4 s apart, 20-29
            // give 5 ticks 3 s apart, and 30 up give 9 ticks 2 s apart. Wave 12 thus places 16
            // mobs over 16 seconds.
            if (wave < 10)
            {
                mobsToSpawn = 3;
                spawnWait = 4;
            }
            if (wave >= 10 && wave < 20)
            {
                mobsToSpawn = 4;
                spawnWait = 4;
            }
            if (wave >= 20 && wave < 30)
            {
                mobsToSpawn = 5;
                spawnWait = 3;
            }
            if (wave >= 30)
            {
                mobsToSpawn = 9;
                spawnWait = 2;
            }
            // Waves 3, 6, 9, 12 and so on add arena enchants here. Multiples of 15 never reach
            // this point, because Update sends every fifth wave to ChallengeWave.
            if (wave % nthRoundToSpawnArenaEnchants == 0)
            {
                AddChellenge();
            }
            for (int i = 0; i < mobsToSpawn; i++)
            {
                // During game over a tick places nothing and skips its wait, so the remaining
                // iterations finish in the same frame.
                if (!UI.Instance.gameOverScreen)
                {
                    Instantiate(MobA, SpawnPoint1.position, SpawnPoint1.rotation);
                    Instantiate(MobB, SpawnPoint2.position, SpawnPoint2.rotation);
                    Instantiate(MobC, SpawnPoint3.position, SpawnPoint3.rotation);
                    Instantiate(MobD, SpawnPoint4.position, SpawnPoint4.rotation);

                    yield return new WaitForSeconds(spawnWait);
                }
            }
        }
        else if (Application.loadedLevel == 2)
        {
            // Drawing and removing five times empties the five-entry list, so the five chosen
            // numbers are a random ordering of 0-4 and every chosen point is distinct.
            List<int> spawnPlaceNumber = new List<int>();
            spawnPlaceNumber.Add(0);
            spawnPlaceNumber.Add(1);
            spawnPlaceNumber.Add(2);
            spawnPlaceNumber.Add(3);
            spawnPlaceNumber.Add(4);

            int chosenSpawnNumber1 = spawnPlaceNumber[Random.Range(0, spawnPlaceNumber.Count)];
            spawnPlaceNumber.Remove(chosenSpawnNumber1);
            int chosenSpawnNumber2 = spawnPlaceNumber[Random.Range(0, spawnPlaceNumber.Count)];
            spawnPlaceNumber.Remove(chosenSpawnNumber2);
            int chosenSpawnNumber3 = spawnPlaceNumber[Random.Range(0, spawnPlaceNumber.Count)];
            spawnPlaceNumber.Remove(chosenSpawnNumber3);
            int chosenSpawnNumber4 = spawnPlaceNumber[Random.Range(0, spawnPlaceNumber.Count)];
            spawnPlaceNumber.Remove(chosenSpawnNumber4);
            int chosenSpawnNumber5 = spawnPlaceNumber[Random.Range(0, spawnPlaceNumber.Count)];
            spawnPlaceNumber.Remove(chosenSpawnNumber5);

            // Five ticks one second apart. The number of shuffled points used grows with the wave:
            // two for waves 1-2, three for 3-4 and four from 5 on, so wave 3 places 15 mobs.
            mobsToSpawn = 5;
            spawnWait = 1;

            Transform chosenSpawnPoint1 = spawnPointList[chosenSpawnNumber1];
            Transform chosenSpawnPoint2 = spawnPointList[chosenSpawnNumber2];
            Transform chosenSpawnPoint3 = spawnPointList[chosenSpawnNumber3];
            Transform chosenSpawnPoint4 = spawnPointList[chosenSpawnNumber4];
            Transform chosenSpawnPoint5 = spawnPointList[chosenSpawnNumber5];
            spawnPlaceNumber.Clear();
            for (int i = 0; i < mobsToSpawn; i++)
            {
                if (wave <= 2)
                {
                    if (!UI.Instance.gameOverScreen)
                    {
                        Instantiate(MobA, chosenSpawnPoint1.position, chosenSpawnPoint1.rotation);
                        Instantiate(MobB, chosenSpawnPoint2.position, chosenSpawnPoint2.rotation);

                        yield return new WaitForSeconds(spawnWait);
                    }
                }
                else if (wave <= 4 && wave > 2)
                {
                    if (!UI.Instance.gameOverScreen)
                    {
                        Instantiate(MobA, chosenSpawnPoint1.position, chosenSpawnPoint1.rotation);
                        Instantiate(MobB, chosenSpawnPoint2.position, chosenSpawnPoint2.rotation);
                        Instantiate(MobC, chosenSpawnPoint3.position, chosenSpawnPoint3.rotation);

                        yield return new WaitForSeconds(spawnWait);
                    }
                }
                else if (wave <= 6 && wave > 4)
                {
                    if (!UI.Instance.gameOverScreen)
                    {
                        Instantiate(MobA, chosenSpawnPoint1.position, chosenSpawnPoint1.rotation);
                        Instantiate(MobB, chosenSpawnPoint2.position, chosenSpawnPoint2.rotation);
                        Instantiate(MobC, chosenSpawnPoint3.position, chosenSpawnPoint3.rotation);
                        Instantiate(MobD, chosenSpawnPoint4.position, chosenSpawnPoint4.rotation);

                        yield return new WaitForSeconds(spawnWait);
                    }
                }
                else
                {
                    if (!UI.Instance.gameOverScreen)
                    {
                        Instantiate(MobA, chosenSpawnPoint1.position, chosenSpawnPoint1.rotation);
                        Instantiate(MobB, chosenSpawnPoint2.position, chosenSpawnPoint2.rotation);
                        Instantiate(MobC, chosenSpawnPoint3.position, chosenSpawnPoint3.rotation);
                        Instantiate(MobD, chosenSpawnPoint4.position, chosenSpawnPoint4.rotation);

                        yield return new WaitForSeconds(spawnWait);
                    }
                }
            }
        }

        // One more spawnWait passes before waveDone lets Update advance the round.
        yield return new WaitForSeconds(spawnWait);
        waveDone = true;
    }

    /// <summary>
    /// Draws indices 0-2, so tanks appear only at the first three ground spawn points, one second
    /// apart.
    /// </summary>
    IEnumerator SpawnTank()
    {
        for (int i = 0; i < numberOfTanksToSpawn; i++)
        {
            int rolledNumber = Random.Range(0, 3);
            ChosenSpawnPoint1 = spawnPointList[rolledNumber];
            Instantiate(tank, ChosenSpawnPoint1.position, ChosenSpawnPoint1.rotation);
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Takes four seconds per iteration. At level 3, 6 iterations place 24 chargers over 24
    /// seconds.
    /// </summary>
    IEnumerator SpawnChargers()
    {       
        spawningChargers = true;       
        for (int i = 0; i < numberOfChargersToSpawn; i++)
        {
            Instantiate(charger, SpawnPoint1air.position, SpawnPoint1air.rotation);
            yield return new WaitForSeconds(1);
            Instantiate(charger, SpawnPoint2air.position, SpawnPoint2air.rotation);
            yield return new WaitForSeconds(1);
            Instantiate(charger, SpawnPoint3air.position, SpawnPoint3air.rotation);
            yield return new WaitForSeconds(1);
            Instantiate(charger, SpawnPoint4air.position, SpawnPoint4air.rotation);
            yield return new WaitForSeconds(1);
        }
        spawningChargers = false;
    }

    /// <summary>
    /// HP scales with level times wave, and the two level branches differ only in roamingBallHP (50
    /// or 200 per level). Level 3 at wave 4 gives bitbot and agressor 60, boomer 24, tank and
    /// spawner 120, and roaming ball 150.
    /// </summary>
    void DetermineEnemyHP()
    {
        if (PlayerPref.Instance.level < 10)
        {
            roamingBallHP = PlayerPref.Instance.level * 50;
            bitbotHP = PlayerPref.Instance.level * 5 * wave;
            agressorHP = PlayerPref.Instance.level * 5 * wave;
            boomerHP = PlayerPref.Instance.level * 2 * wave;
            tankHP = PlayerPref.Instance.level * 10 * wave;
            spawnerHP = PlayerPref.Instance.level * 10 * wave;
		} else {
            roamingBallHP = PlayerPref.Instance.level * 200;
			bitbotHP = PlayerPref.Instance.level * 5 * wave;
			agressorHP = PlayerPref.Instance.level * 5 * wave;
			boomerHP = PlayerPref.Instance.level * 2 * wave;
			tankHP = PlayerPref.Instance.level * 10 * wave;
			spawnerHP = PlayerPref.Instance.level * 10 * wave;
		}

        #region enemy dmg

        // Damage is a share of the player's maxHealth plus round(wave * 0.1). At maxHealth 200,
        // wave 12 and a level below 10, bitbot does 2 + 1 = 3, agressor 6 + 1 = 7, and boomer and
        // tank 16 + 1 = 17. Mathf.RoundToInt rounds halves to even, so wave 5 adds 0 and wave 15
        // adds 2.
        if (PlayerPref.Instance.level < 10)
        {
            roamingBallDmg = Mathf.RoundToInt(PlayerPref.Instance.maxHealth / 5f);
            bitbotDmg = Mathf.RoundToInt(PlayerPref.Instance.maxHealth * 0.01f) + Mathf.RoundToInt(wave * 0.1f);
            agressorDmg = Mathf.RoundToInt(PlayerPref.Instance.maxHealth * 0.03f) + Mathf.RoundToInt(wave * 0.1f);
            boomerDmg = Mathf.RoundToInt(PlayerPref.Instance.maxHealth * 0.08f) + Mathf.RoundToInt(wave * 0.1f);
            tankDmg = Mathf.RoundToInt(PlayerPref.Instance.maxHealth * 0.08f) + Mathf.RoundToInt(wave * 0.1f);
            spawnerDmg = Mathf.RoundToInt(PlayerPref.Instance.maxHealth * 0.02f) + Mathf.RoundToInt(wave * 0.1f);
            chargerDmg = Mathf.RoundToInt(PlayerPref.Instance.maxHealth * 0.05f);
        }
        else
        {
            // From level 10 the agressor, boomer and tank shares rise to 5, 20 and 10 percent.
            roamingBallDmg = Mathf.RoundToInt(PlayerPref.Instance.maxHealth / 5f);
            bitbotDmg = Mathf.RoundToInt(PlayerPref.Instance.maxHealth * 0.01f) + Mathf.RoundToInt(wave * 0.1f);
            agressorDmg = Mathf.RoundToInt(PlayerPref.Instance.maxHealth * 0.05f) + Mathf.RoundToInt(wave * 0.1f);
            boomerDmg = Mathf.RoundToInt(PlayerPref.Instance.maxHealth * 0.20f) + Mathf.RoundToInt(wave * 0.1f);
            tankDmg = Mathf.RoundToInt(PlayerPref.Instance.maxHealth * 0.10f) + Mathf.RoundToInt(wave * 0.1f);
            spawnerDmg = Mathf.RoundToInt(PlayerPref.Instance.maxHealth * 0.02f) + Mathf.RoundToInt(wave * 0.1f);
            chargerDmg = Mathf.RoundToInt(PlayerPref.Instance.maxHealth * 0.05f);
        }
        // Every objective and hazard damage copies agressorDmg, so changing the agressor formula
        // changes them all.
        warpCannonDamage = agressorDmg;
        wallsDamage = agressorDmg;
        barriersDamage = agressorDmg;
        mineDamage = agressorDmg;
        manaSphereDamage = agressorDmg;
        objectHuntDmg = agressorDmg;
        #endregion
    }

    /// <summary>
    /// Spawns one random objective at the world origin, then one, two or three distinct arena
    /// enchants there: one up to wave 10, two for waves 11-20 and three later, so wave 15 gets two.
    /// It only clears canSpawn and waveDone, so the round advances only once waveDone is set true
    /// again.
    /// </summary>
    void ChallengeWave()
    {
        canSpawn = false;
        waveDone = false;
        Instantiate(objectives[Random.Range(0, 6)], new Vector3(0f, 0f, 0f), arenaEnchantSpawn.rotation);

        #region ChallengeWave Arena Enchants
        int chanceNumber = 0;
        if (wave <= 10)
        {
            chanceNumber = 1;
        }
        else if (wave <= 20 && wave > 10) 
        {
            chanceNumber = 2;
        }
        else
        {
            chanceNumber = 3;
        }

        // The retry loop keeps the indices distinct and ends because at most three of the eight
        // values are taken. Clearing the list afterwards keeps it from filling; with all eight
        // values taken, the loop would never finish.
        for(int i = 0; i < chanceNumber; i ++ )
        {
            int randomNumber = Random.Range(0, 8);
            while(chosenArenaEnchants.Contains(randomNumber))
            {
                randomNumber = Random.Range(0, 8);
            }
            chosenArenaEnchants.Add(randomNumber);
        }
        
        if (chanceNumber == 1)
        {
            Instantiate(arenaEnchants[chosenArenaEnchants[0]], new Vector3(0f, 0f, 0f), Quaternion.identity);
        }
        else if (chanceNumber == 2)
        {
            Instantiate(arenaEnchants[chosenArenaEnchants[0]], new Vector3(0f, 0f, 0f), Quaternion.identity);
            Instantiate(arenaEnchants[chosenArenaEnchants[1]], new Vector3(0f, 0f, 0f), Quaternion.identity);
        }
        else if (chanceNumber >= 3)
        {
            Instantiate(arenaEnchants[chosenArenaEnchants[0]], new Vector3(0f, 0f, 0f), Quaternion.identity);
            Instantiate(arenaEnchants[chosenArenaEnchants[1]], new Vector3(0f, 0f, 0f), Quaternion.identity);
            Instantiate(arenaEnchants[chosenArenaEnchants[2]], new Vector3(0f, 0f, 0f), Quaternion.identity);
        }
        chosenArenaEnchants.Clear();
        #endregion
    }

	/// <summary>
	/// Uses the same distinct draw as ChallengeWave, without an objective and with lower
	/// thresholds: one enchant up to wave 5, two for waves 6-15 and three after. SpawnManager calls
	/// it mid-pass and still sets waveDone at its own end.
	/// </summary>
	void AddChellenge()
	{
		canSpawn = false;
		waveDone = false;

        #region ChallengeWave Arena Enchants
        int chanceNumber = 0;
        if (wave <= 5)
        {
            chanceNumber = 1;
        }
        else if (wave <= 15 && wave > 5) 
        {
            chanceNumber = 2;
        }
        else
        {
            chanceNumber = 3;
        }

        for(int i = 0; i < chanceNumber; i ++ )
        {
            int randomNumber = Random.Range(0, 8);
            while(chosenArenaEnchants.Contains(randomNumber))
            {
                randomNumber = Random.Range(0, 8);
            }
            chosenArenaEnchants.Add(randomNumber);
        }
        
        if (chanceNumber == 1)
        {
            Instantiate(arenaEnchants[chosenArenaEnchants[0]], new Vector3(0f, 0f, 0f), Quaternion.identity);
        }
        else if (chanceNumber == 2)
        {
            Instantiate(arenaEnchants[chosenArenaEnchants[0]], new Vector3(0f, 0f, 0f), Quaternion.identity);
            Instantiate(arenaEnchants[chosenArenaEnchants[1]], new Vector3(0f, 0f, 0f), Quaternion.identity);
        }
        else if (chanceNumber >= 3)
        {
            Instantiate(arenaEnchants[chosenArenaEnchants[0]], new Vector3(0f, 0f, 0f), Quaternion.identity);
            Instantiate(arenaEnchants[chosenArenaEnchants[1]], new Vector3(0f, 0f, 0f), Quaternion.identity);
            Instantiate(arenaEnchants[chosenArenaEnchants[2]], new Vector3(0f, 0f, 0f), Quaternion.identity);
        }
        chosenArenaEnchants.Clear();
        #endregion
    }

    /// <summary>
    /// Credits grow linearly with wave; at wave 10, bitbot gives 3, agressor 6, boomer 7, tank 11
    /// and spawner 12, while chargers stay at 1.
    /// </summary>
    public void DetermineEnemyCreditAndXP()
    {
        #region credit_values_mobs
        bitbotCreditValue = 2f + (wave * 0.1f);
        agressorCreditValue = 4f + (wave * 0.2f);
        boomerCreditValue = 5f + (wave * 0.2f);
        chargerCreditValue = 1f;
        tankCreditValue = 10f + (wave * 0.1f);
        spawnerCreditValue = 10f + (wave * 0.2f);
        #endregion
        #region enemy_XP_rewards

        AgressorXPvalue = Mathf.RoundToInt((PlayerPref.Instance.maxXP - PlayerPref.Instance.minXP) * 0.12F);
        BitbotXPvalue = Mathf.RoundToInt((PlayerPref.Instance.maxXP - PlayerPref.Instance.minXP) * 0.12F);
        ChargerXPvalue = 1.0F;
        BoomerXPvalue = Mathf.RoundToInt((PlayerPref.Instance.maxXP - PlayerPref.Instance.minXP) * 0.10F);
        TankXPvalue = Mathf.RoundToInt((PlayerPref.Instance.maxXP - PlayerPref.Instance.minXP) * 0.20F);
        SpawnerXPvalue = Mathf.RoundToInt((PlayerPref.Instance.maxXP - PlayerPref.Instance.minXP) * 0.20F);
        #endregion
    }

    /// <summary>
    /// wave is incremented first, so every value below comes from the new wave.
    /// chanceToSpawnChargers and numberOfChargersToSpawn keep their Start values. The turret chance
    /// here adds the level once, where Start adds it twice.
    /// </summary>
    void NextRound()
    {      
        wave++;
        #region spawn_chance_control

        chanceToSpawnSpawners = wave * 2;
        chanceToSpawnTank = (wave * 2);       
        chanceToSpawnTurrets = (wave + PlayerPref.Instance.level);
        numberOfTanksToSpawn = 1;

        #endregion
        DetermineEnemyCreditAndXP();

        RandomizeEnchants();
        DetermineEnemyHP();
        // shuffle mobs
        MobA = mobList[Random.Range(0, 3)];
        MobB = mobList[Random.Range(0, 3)];
        MobC = mobList[Random.Range(0, 3)];
        MobD = mobList[Random.Range(0, 3)];
    }

	#endregion

    #region enchant_points_handling
    /// <summary>
    /// Random.Range(1, 5) yields 1-4, and four distinct picks from four values leave chosenEnchants
    /// as a shuffle of 1, 2, 3 and 4. Raising the loop count above four without widening the range
    /// would make the retry loop spin forever.
    /// </summary>
    public void RandomizeEnchants()
    {
        chosenEnchants.Clear();
        for (int i = 0; i < 4; i++)
        {
            int randomNumber = Random.Range(1, 5);
            while (chosenEnchants.Contains(randomNumber))
            {
                randomNumber = Random.Range(1, 5);
            }
            chosenEnchants.Add(randomNumber);
        }
    }

    /// <summary>
    /// The count is the sum of the first two decimal digits of wave, so wave 23 gives 2 + 3 = 5 and
    /// wave 123 gives 1 + 2 = 3. wave needs at least two digits, or Substring(1, 1) throws
    /// ArgumentOutOfRangeException. Codes 1-5 choose which counter gets the count; any other code
    /// changes none.
    /// </summary>
    void set1Enchant(int enchant1)
    {
        string s = wave.ToString().Substring(0, 1);
        string u = wave.ToString().Substring(1, 1);
        bool isParsableS, isParsableU;
        int n;
        int v;

        isParsableS = int.TryParse(s, out n);

        isParsableU = int.TryParse(u, out v);

        howManyEcnhantedEnemiesToSpawn = n + v;

        if (enchant1 == 1)
        {

            manaBurnersToSpawn = howManyEcnhantedEnemiesToSpawn;
        }
        else if (enchant1 == 2)
        {
            enforcersSpeedToSpawn = howManyEcnhantedEnemiesToSpawn;
        }
        else if (enchant1 == 3)
        {
            mineLayerToSpawn = howManyEcnhantedEnemiesToSpawn;

        }

        else if (enchant1 == 4)
        {
            overloadedToSpawn = howManyEcnhantedEnemiesToSpawn;

        }

        else if (enchant1 == 5)
        {
            extraSpeedToSpawn = howManyEcnhantedEnemiesToSpawn;

        }
    }

    /// <summary>
    /// The count is twice the second digit plus three times the first, so wave 23 gives 6 + 6 = 12.
    /// Both codes get the same count, and passing one code twice just writes it twice.
    /// </summary>
    void set2Enchants(int enchant1, int enchant2)
    {
        string s = wave.ToString().Substring(0, 1);
        string u = wave.ToString().Substring(1, 1);
        bool isParsableS, isParsableU;
        int n;
        int v;

        isParsableS = int.TryParse(s, out n);
        
        isParsableU = int.TryParse(u, out v);
        
        howManyEcnhantedEnemiesToSpawn = (2 * v) + n + (n * 2);

        if (enchant1 == 1)
        {
            manaBurnersToSpawn = howManyEcnhantedEnemiesToSpawn;
        }
        else if (enchant1 == 2)
        {
            enforcersSpeedToSpawn = howManyEcnhantedEnemiesToSpawn;
        }
        else if (enchant1 == 3)
        {
            mineLayerToSpawn = howManyEcnhantedEnemiesToSpawn;         
        }
        
        else if (enchant1 == 4)
        {
            overloadedToSpawn = howManyEcnhantedEnemiesToSpawn;
           
        }

        else if (enchant1 == 5)
        {
            extraSpeedToSpawn = howManyEcnhantedEnemiesToSpawn;
           
        }
        if (enchant2 == 1)
        {
            manaBurnersToSpawn = howManyEcnhantedEnemiesToSpawn;
        }
        else if (enchant2 == 2)
        {
            enforcersSpeedToSpawn = howManyEcnhantedEnemiesToSpawn;
        }
        else if (enchant2 == 3)
        {
            mineLayerToSpawn = howManyEcnhantedEnemiesToSpawn;
        }

        else if (enchant2 == 4)
        {
            overloadedToSpawn = howManyEcnhantedEnemiesToSpawn;

        }

        else if (enchant2 == 5)
        {
            extraSpeedToSpawn = howManyEcnhantedEnemiesToSpawn;
        }

    }

    /// <summary>
    /// The count is three times the second digit plus four times the first, so wave 23 gives 9 + 8
    /// = 17; each of the three codes gets that count.
    /// </summary>
    void set3Enchants(int enchant1, int enchant2, int enchant3)
    {
        string s = wave.ToString().Substring(0, 1);
        string u = wave.ToString().Substring(1, 1);
        bool isParsableS, isParsableU;
        int n;
        int v;

        isParsableS = int.TryParse(s, out n);

        isParsableU = int.TryParse(u, out v);

        howManyEcnhantedEnemiesToSpawn = (3 * v) + n + (n * 3);
        
        if (enchant1 == 1)
        {
            manaBurnersToSpawn = howManyEcnhantedEnemiesToSpawn;
        }
        else if (enchant1 == 2)
        {
            enforcersSpeedToSpawn = howManyEcnhantedEnemiesToSpawn;
        }
        else if (enchant1 == 3)
        {
            mineLayerToSpawn = howManyEcnhantedEnemiesToSpawn;
        }

        else if (enchant1 == 4)
        {
            overloadedToSpawn = howManyEcnhantedEnemiesToSpawn;

        }

        else if (enchant1 == 5)
        {
            extraSpeedToSpawn = howManyEcnhantedEnemiesToSpawn;
        }
        if (enchant2 == 1)
        {
            manaBurnersToSpawn = howManyEcnhantedEnemiesToSpawn;
        }
        else if (enchant2 == 2)
        {
            enforcersSpeedToSpawn = howManyEcnhantedEnemiesToSpawn;
        }
        else if (enchant2 == 3)
        {
            mineLayerToSpawn = howManyEcnhantedEnemiesToSpawn;
        }

        else if (enchant2 == 4)
        {
            overloadedToSpawn = howManyEcnhantedEnemiesToSpawn;

        }

        else if (enchant2 == 5)
        {
            extraSpeedToSpawn = howManyEcnhantedEnemiesToSpawn;
        }

        if (enchant3 == 1)
        {
            manaBurnersToSpawn = howManyEcnhantedEnemiesToSpawn;
        }
        else if (enchant3 == 2)
        {
            enforcersSpeedToSpawn = howManyEcnhantedEnemiesToSpawn;
        }
        else if (enchant3 == 3)
        {
            mineLayerToSpawn = howManyEcnhantedEnemiesToSpawn;
        }

        else if (enchant3 == 4)
        {
            overloadedToSpawn = howManyEcnhantedEnemiesToSpawn;

        }

        else if (enchant3 == 5)
        {
            extraSpeedToSpawn = howManyEcnhantedEnemiesToSpawn;
        }
    }
    #endregion

    /// <summary>
    /// Holds extermination true for one second of scaled time, so code that polls the flag sees it
    /// only in that window. If Time.timeScale is zero, the flag stays true until time resumes.
    /// </summary>
    public IEnumerator Extermination()
    {
        extermination = true;
        yield return new WaitForSeconds(1);
        extermination = false;
    }
}
