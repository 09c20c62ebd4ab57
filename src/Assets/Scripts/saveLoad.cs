/*
 * Moves the PlayerPref stats between the live singleton and Unity's PlayerPrefs store, and starts
 * new games. Awake publishes the instance and creates the PlayerPref prefab when no clone of it is
 * in the scene. Save writes stats, spell levels and all forty perk slots as integers. Load
 * switches to scene 1, reads the same keys back, refills health and mana, and derives spell
 * unlocks from the level. NewGame loads a chosen scene and writes fixed starting stats. All three
 * methods need PlayerPref.Instance to be set.
 */
using UnityEngine;

public class saveLoad : MonoBehaviour {

	public static saveLoad Instance;

	/// <summary>
	/// Prefab instantiated in Awake; the duplicate check matches the "(Clone)" suffix Unity gives
	/// instances, so it relies on the prefab's root being named PlayerPref.
	/// </summary>
	public Transform PlayerObject;

	void Awake(){		
		Instance = this;
		// Because PlayerPref survives scene loads, a later scene holding this component finds the
		// existing clone and skips making a second copy; without a name match a new copy would be
		// made and would take over Instance in its Awake.
		if(GameObject.Find ("PlayerPref(Clone)") == null){
			Instantiate(PlayerObject, transform.position, transform.rotation);
		}
	}

	/// <summary>
	/// Writes only to PlayerPrefs, so fields it does not list, such as skillPoints, the perk levels
	/// and baseXP, are not kept. Float fields are rounded, so credits 10.5 becomes 10 because
	/// halves go to the even integer.
	/// </summary>
	public void Save(){
		// Also sets the in-memory flag, so code reading gameSaved sees the save at once without
		// waiting for PlayerPref.Start to read the key.
		PlayerPref.Instance.gameSaved = true;
		PlayerPrefs.SetInt ("gameSaved", 1);

		PlayerPrefs.SetInt ("maxMana", Mathf.RoundToInt(PlayerPref.Instance.maxMana));
		PlayerPrefs.SetInt ("maxHealth", Mathf.RoundToInt(PlayerPref.Instance.maxHealth));
		// Stores the base parts rather than the derived critChance and baseDamage, since
		// PlayerPref.Update rebuilds those each frame from baseCritChance and damage. The key
		// names differ from the field names here, so keep Load's keys in step.
		PlayerPrefs.SetInt ("critChance", Mathf.RoundToInt(PlayerPref.Instance.baseCritChance));
		PlayerPrefs.SetInt ("critMultiplier", Mathf.RoundToInt(PlayerPref.Instance.critMultiplier));
		PlayerPrefs.SetInt ("baseDamage", Mathf.RoundToInt(PlayerPref.Instance.damage));
		PlayerPrefs.SetInt ("curXP", PlayerPref.Instance.curXP);
		PlayerPrefs.SetInt ("minXP", PlayerPref.Instance.minXP);
		PlayerPrefs.SetInt ("maxXP", PlayerPref.Instance.maxXP);
		PlayerPrefs.SetInt ("level", PlayerPref.Instance.level);
		PlayerPrefs.SetInt ("credits", Mathf.RoundToInt(PlayerPref.Instance.credits));

		PlayerPrefs.SetInt ("meteorLevel", PlayerPref.Instance.meteorLevel);
		PlayerPrefs.SetInt ("sprintLevel", PlayerPref.Instance.sprintLevel);
		PlayerPrefs.SetInt ("tornadoLevel", PlayerPref.Instance.tornadoLevel);
		PlayerPrefs.SetInt ("igniteLevel", PlayerPref.Instance.igniteLevel);
		PlayerPrefs.SetInt ("pillarLevel", PlayerPref.Instance.pillarLevel);
		PlayerPrefs.SetInt ("firebreathLevel", PlayerPref.Instance.firebreathLevel);
		PlayerPrefs.SetInt ("plasmaLevel", PlayerPref.Instance.plasmaLevel);
		PlayerPrefs.SetInt ("meltdownLevel", PlayerPref.Instance.meltdownLevel);

		// Each perk slot uses its field name as its key; a slot added to PlayerPref must be added
		// here and in Load or it will not persist.
		PlayerPrefs.SetInt("generalPerkA", PlayerPref.Instance.generalPerkA);
		PlayerPrefs.SetInt("generalPerkB", PlayerPref.Instance.generalPerkB);
		PlayerPrefs.SetInt("generalPerkC", PlayerPref.Instance.generalPerkC);
		PlayerPrefs.SetInt("generalPerkD", PlayerPref.Instance.generalPerkD);

		PlayerPrefs.SetInt("fireboltPerkA", PlayerPref.Instance.fireboltPerkA);
		PlayerPrefs.SetInt("fireboltPerkB", PlayerPref.Instance.fireboltPerkB);
		PlayerPrefs.SetInt("fireboltPerkC", PlayerPref.Instance.fireboltPerkC);
		PlayerPrefs.SetInt("fireboltPerkD", PlayerPref.Instance.fireboltPerkD);

		PlayerPrefs.SetInt("ignitePerkA", PlayerPref.Instance.ignitePerkA);
		PlayerPrefs.SetInt("ignitePerkB", PlayerPref.Instance.ignitePerkB);
		PlayerPrefs.SetInt("ignitePerkC", PlayerPref.Instance.ignitePerkC);
		PlayerPrefs.SetInt("ignitePerkD", PlayerPref.Instance.ignitePerkD);

		PlayerPrefs.SetInt("meteorPerkA", PlayerPref.Instance.meteorPerkA);
		PlayerPrefs.SetInt("meteorPerkB", PlayerPref.Instance.meteorPerkB);
		PlayerPrefs.SetInt("meteorPerkC", PlayerPref.Instance.meteorPerkC);
		PlayerPrefs.SetInt("meteorPerkD", PlayerPref.Instance.meteorPerkD);

		PlayerPrefs.SetInt("sprintPerkA", PlayerPref.Instance.sprintPerkA);
		PlayerPrefs.SetInt("sprintPerkB", PlayerPref.Instance.sprintPerkB);
		PlayerPrefs.SetInt("sprintPerkC", PlayerPref.Instance.sprintPerkC);
		PlayerPrefs.SetInt("sprintPerkD", PlayerPref.Instance.sprintPerkD);

		PlayerPrefs.SetInt("firebreathPerkA", PlayerPref.Instance.firebreathPerkA);
		PlayerPrefs.SetInt("firebreathPerkB", PlayerPref.Instance.firebreathPerkB);
		PlayerPrefs.SetInt("firebreathPerkC", PlayerPref.Instance.firebreathPerkC);
		PlayerPrefs.SetInt("firebreathPerkD", PlayerPref.Instance.firebreathPerkD);

		PlayerPrefs.SetInt("plasmaPerkA", PlayerPref.Instance.plasmaPerkA);
		PlayerPrefs.SetInt("plasmaPerkB", PlayerPref.Instance.plasmaPerkB);
		PlayerPrefs.SetInt("plasmaPerkC", PlayerPref.Instance.plasmaPerkC);
		PlayerPrefs.SetInt("plasmaPerkD", PlayerPref.Instance.plasmaPerkD);

		PlayerPrefs.SetInt("tornadoPerkA", PlayerPref.Instance.tornadoPerkA);
		PlayerPrefs.SetInt("tornadoPerkB", PlayerPref.Instance.tornadoPerkB);
		PlayerPrefs.SetInt("tornadoPerkC", PlayerPref.Instance.tornadoPerkC);
		PlayerPrefs.SetInt("tornadoPerkD", PlayerPref.Instance.tornadoPerkD);

		PlayerPrefs.SetInt("pillarPerkA", PlayerPref.Instance.pillarPerkA);
		PlayerPrefs.SetInt("pillarPerkB", PlayerPref.Instance.pillarPerkB);
		PlayerPrefs.SetInt("pillarPerkC", PlayerPref.Instance.pillarPerkC);
		PlayerPrefs.SetInt("pillarPerkD", PlayerPref.Instance.pillarPerkD);

		PlayerPrefs.SetInt("meltdownPerkA", PlayerPref.Instance.meltdownPerkA);
		PlayerPrefs.SetInt("meltdownPerkB", PlayerPref.Instance.meltdownPerkB);
		PlayerPrefs.SetInt("meltdownPerkC", PlayerPref.Instance.meltdownPerkC);
		PlayerPrefs.SetInt("meltdownPerkD", PlayerPref.Instance.meltdownPerkD);
	}

	/// <summary>
	/// Reads every key Save writes. A key that was never saved reads as 0 from GetInt, which leaves
	/// levels and perk slots at 0 rather than the default of 1 that PlayerPref.Start sets for spell
	/// levels.
	/// </summary>
	public void Load(){
		// The fields below are assigned on PlayerPref.Instance, which persists across the scene
		// change, so they carry into scene 1.
		Application.LoadLevel (1);


		
		PlayerPref.Instance.maxMana = PlayerPrefs.GetInt("maxMana");
		// Loading refills current mana and health to their maxima; the current values themselves
		// are not saved.
		PlayerPref.Instance.curMana = PlayerPref.Instance.maxMana;

		PlayerPref.Instance.maxHealth = PlayerPrefs.GetInt("maxHealth");
		PlayerPref.Instance.curHealth = PlayerPref.Instance.maxHealth;

		// Restores the base parts; critChance and baseDamage follow on the next PlayerPref.Update.
		PlayerPref.Instance.baseCritChance = PlayerPrefs.GetInt("critChance");
		PlayerPref.Instance.critMultiplier = PlayerPrefs.GetInt("critMultiplier");

		PlayerPref.Instance.damage = PlayerPrefs.GetInt("baseDamage");
		
		PlayerPref.Instance.curXP = PlayerPrefs.GetInt("curXP");
		PlayerPref.Instance.minXP = PlayerPrefs.GetInt("minXP");
		PlayerPref.Instance.maxXP = PlayerPrefs.GetInt("maxXP");

		PlayerPref.Instance.level = PlayerPrefs.GetInt("level");


		PlayerPref.Instance.credits = PlayerPrefs.GetInt("credits");

		PlayerPref.Instance.meteorLevel = PlayerPrefs.GetInt("meteorLevel");
		PlayerPref.Instance.sprintLevel = PlayerPrefs.GetInt("sprintLevel");
		PlayerPref.Instance.tornadoLevel = PlayerPrefs.GetInt("tornadoLevel");
		PlayerPref.Instance.igniteLevel = PlayerPrefs.GetInt("igniteLevel");
		PlayerPref.Instance.pillarLevel = PlayerPrefs.GetInt("pillarLevel");
		PlayerPref.Instance.firebreathLevel = PlayerPrefs.GetInt("firebreathLevel");
		PlayerPref.Instance.plasmaLevel = PlayerPrefs.GetInt("plasmaLevel");
		PlayerPref.Instance.meltdownLevel = PlayerPrefs.GetInt("meltdownLevel");


		// Each spell unlocks at its own level, from ignite at 2 up to meltdown at 9. Level 5, for
		// example, unlocks ignite, meteor, sprint and firebreath and locks plasma, tornado, pillar
		// and meltdown. Unlocks are derived here rather than saved.
		if (PlayerPref.Instance.level >= 2){
			PlayerPref.Instance.igniteLocked = false;
		}else{PlayerPref.Instance.igniteLocked = true;}

		if (PlayerPref.Instance.level >= 3){
			PlayerPref.Instance.meteorLocked = false;
		}else{PlayerPref.Instance.meteorLocked = true;}
		
		if (PlayerPref.Instance.level >= 4){
			PlayerPref.Instance.sprintLocked = false;
		}else{PlayerPref.Instance.sprintLocked = true;}
		
		if (PlayerPref.Instance.level >= 5){
			PlayerPref.Instance.firebreathLocked = false;
		}else{PlayerPref.Instance.firebreathLocked = true;}
		
		if (PlayerPref.Instance.level >= 6){
			PlayerPref.Instance.plasmaLocked = false;
		}else{PlayerPref.Instance.plasmaLocked = true;}
		
		if (PlayerPref.Instance.level >= 7){
			PlayerPref.Instance.tornadoLocked = false;
		}else{PlayerPref.Instance.tornadoLocked = true;}
		
		if (PlayerPref.Instance.level >= 8){
			PlayerPref.Instance.pillarLocked = false;
		}else{PlayerPref.Instance.pillarLocked = true;}
		
		if (PlayerPref.Instance.level >= 9){
			PlayerPref.Instance.meltdownLocked = false;
		}else{PlayerPref.Instance.meltdownLocked = true;}




		PlayerPref.Instance.generalPerkA = PlayerPrefs.GetInt("generalPerkA");
		PlayerPref.Instance.generalPerkB = PlayerPrefs.GetInt("generalPerkB");
		PlayerPref.Instance.generalPerkC = PlayerPrefs.GetInt("generalPerkC");
		PlayerPref.Instance.generalPerkD = PlayerPrefs.GetInt("generalPerkD");

		PlayerPref.Instance.fireboltPerkA = PlayerPrefs.GetInt("fireboltPerkA");
		PlayerPref.Instance.fireboltPerkB = PlayerPrefs.GetInt("fireboltPerkB");
		PlayerPref.Instance.fireboltPerkC = PlayerPrefs.GetInt("fireboltPerkC");
		PlayerPref.Instance.fireboltPerkD = PlayerPrefs.GetInt("fireboltPerkD");

		PlayerPref.Instance.ignitePerkA = PlayerPrefs.GetInt("ignitePerkA");
		PlayerPref.Instance.ignitePerkB = PlayerPrefs.GetInt("ignitePerkB");
		PlayerPref.Instance.ignitePerkC = PlayerPrefs.GetInt("ignitePerkC");
		PlayerPref.Instance.ignitePerkD = PlayerPrefs.GetInt("ignitePerkD");

		PlayerPref.Instance.meteorPerkA = PlayerPrefs.GetInt("meteorPerkA");
		PlayerPref.Instance.meteorPerkB = PlayerPrefs.GetInt("meteorPerkB");
		PlayerPref.Instance.meteorPerkC = PlayerPrefs.GetInt("meteorPerkC");
		PlayerPref.Instance.meteorPerkD = PlayerPrefs.GetInt("meteorPerkD");

		PlayerPref.Instance.sprintPerkA = PlayerPrefs.GetInt("sprintPerkA");
		PlayerPref.Instance.sprintPerkB = PlayerPrefs.GetInt("sprintPerkB");
		PlayerPref.Instance.sprintPerkC = PlayerPrefs.GetInt("sprintPerkC");
		PlayerPref.Instance.sprintPerkD = PlayerPrefs.GetInt("sprintPerkD");

		PlayerPref.Instance.firebreathPerkA = PlayerPrefs.GetInt("firebreathPerkA");
		PlayerPref.Instance.firebreathPerkB = PlayerPrefs.GetInt("firebreathPerkB");
		PlayerPref.Instance.firebreathPerkC = PlayerPrefs.GetInt("firebreathPerkC");
		PlayerPref.Instance.firebreathPerkD = PlayerPrefs.GetInt("firebreathPerkD");
		
		PlayerPref.Instance.plasmaPerkA = PlayerPrefs.GetInt("plasmaPerkA");
		PlayerPref.Instance.plasmaPerkB = PlayerPrefs.GetInt("plasmaPerkB");
		PlayerPref.Instance.plasmaPerkC = PlayerPrefs.GetInt("plasmaPerkC");
		PlayerPref.Instance.plasmaPerkD = PlayerPrefs.GetInt("plasmaPerkD");

		PlayerPref.Instance.tornadoPerkA = PlayerPrefs.GetInt("tornadoPerkA");
		PlayerPref.Instance.tornadoPerkB = PlayerPrefs.GetInt("tornadoPerkB");
		PlayerPref.Instance.tornadoPerkC = PlayerPrefs.GetInt("tornadoPerkC");
		PlayerPref.Instance.tornadoPerkD = PlayerPrefs.GetInt("tornadoPerkD");

		PlayerPref.Instance.pillarPerkA = PlayerPrefs.GetInt("pillarPerkA");
		PlayerPref.Instance.pillarPerkB = PlayerPrefs.GetInt("pillarPerkB");
		PlayerPref.Instance.pillarPerkC = PlayerPrefs.GetInt("pillarPerkC");
		PlayerPref.Instance.pillarPerkD = PlayerPrefs.GetInt("pillarPerkD");

		PlayerPref.Instance.meltdownPerkA = PlayerPrefs.GetInt("meltdownPerkA");
		PlayerPref.Instance.meltdownPerkB = PlayerPrefs.GetInt("meltdownPerkB");
		PlayerPref.Instance.meltdownPerkC = PlayerPrefs.GetInt("meltdownPerkC");
		PlayerPref.Instance.meltdownPerkD = PlayerPrefs.GetInt("meltdownPerkD");
	}
	
	/// <summary>
	/// Loads the scene with the given index and sets fixed starting values; it writes nothing to
	/// PlayerPrefs and leaves the perk slots, gameSaved and unlisted fields as they are.
	/// </summary>
	public void NewGame(int level){
		Application.LoadLevel (level);
		
		PlayerPref.Instance.baseCritChance = 15;
		PlayerPref.Instance.critMultiplier = 2;
		PlayerPref.Instance.baseCritChance = 15;
		PlayerPref.Instance.damage = 5;
		PlayerPref.Instance.maxHealth = 100;
		// Starts at half of maxHealth and with no mana, unlike Load, which refills both.
		PlayerPref.Instance.curHealth = 50;
		PlayerPref.Instance.maxMana = 100;
		PlayerPref.Instance.curMana = 0;
		PlayerPref.Instance.credits = 10000;
		PlayerPref.Instance.baseXP = 100;
		PlayerPref.Instance.curXP = 0;
		PlayerPref.Instance.minXP = 0;
		PlayerPref.Instance.maxXP = 100;
		PlayerPref.Instance.level = 1;
		PlayerPref.Instance.meteorLevel = 1;
		PlayerPref.Instance.sprintLevel = 1;
		PlayerPref.Instance.tornadoLevel = 1;
		PlayerPref.Instance.igniteLevel = 1;
		PlayerPref.Instance.pillarLevel = 1;
		PlayerPref.Instance.firebreathLevel = 1;
		PlayerPref.Instance.plasmaLevel = 1;
		PlayerPref.Instance.meltdownLevel = 1;
		
		
		// These lock flags are fixed rather than derived from level as in Load. At level 1,
		// ignite, meteor, sprint, firebreath and tornado start unlocked while plasma, pillar and
		// meltdown stay locked.
		PlayerPref.Instance.igniteLocked =  false;
		PlayerPref.Instance.meteorLocked = false;
		PlayerPref.Instance.sprintLocked = false;
		PlayerPref.Instance.firebreathLocked = false;
		PlayerPref.Instance.plasmaLocked = true;
		PlayerPref.Instance.tornadoLocked = false;
		PlayerPref.Instance.pillarLocked = true;
		PlayerPref.Instance.meltdownLocked = true;
	}
}
