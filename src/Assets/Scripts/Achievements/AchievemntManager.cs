/*
 * Shows pop-up announcements for level-ups, newly unlocked spells and rune tiers, and spell
 * upgrades. Other scripts reach it through the static Instance and call LevelUpAchievement,
 * UnlockSpell or UpgradeSpell. These map a level number or a spell key to an icon and a caption,
 * then call one of three UnlockAchievement overloads. Each overload clones the achievementObject
 * template, attaches an AchievementScript and hands it the caption, the icon and the shared
 * announcement background. Icons come from UI.Instance and the level from PlayerPref.Instance, so
 * those singletons must exist before any call.
 */
using UnityEngine;

public class AchievemntManager : MonoBehaviour {
	public GUIStyle announcementStyle;//achievement text shit
	public Transform achievementObject;//achievement
	//allows it to be reached in other scripts
	public static AchievemntManager Instance;

	public Texture logo;
	public Texture announcement;//achievementy background
	public Texture plus;
	public Texture levelUpArrow;

	/// <summary>
	/// Any inspector value is replaced in Start with 1% of the screen width, so a 1920-pixel-wide
	/// screen gives 19.2.
	/// </summary>
	public float edgeMargin;
	private float width;//width of achievment
	public float height;//height of achievement

	//change these values to unlock the needed ones
	public int numberOfAchievements;
	public int achievementPoints;

	public int ten_bitbots;
	public int fifty_bitbots;
	public int bitbotsKilled;

	public int four_spells;

	public Texture ten_bitbots_texture;
	public Texture fifty_bitbots_texture;

	public Texture four_spells_texture;

	void Awake(){
		Instance = this;
	}

	void Update(){
		checkAchievements();
	}

	// Use this for initialization
	void Start(){
		// Resets the count at scene start and overrides whatever was set in the inspector.
		numberOfAchievements = 0;
		edgeMargin = Screen.width * 0.01f;
	}

	/// <summary>
	/// The shortest overload sets no backgroundTexture or numberOfPlusses, so the spawned
	/// AchievementScript keeps its own values for those.
	/// </summary>
	public void UnlockAchievement(Texture achievementTexture, string achievementText){
		// Every announcement is cloned at the world origin with this manager's rotation.
		Transform achievement = Instantiate(achievementObject, new Vector3(0,0,0), transform.rotation) as Transform;
		// The string form of AddComponent looks the type up by name at runtime, so renaming
		// AchievementScript breaks this without a compile error; GetComponent below then fetches
		// that component to fill in.
		achievement.gameObject.AddComponent("AchievementScript");

		AchievementScript achievementScript = achievement.GetComponent<AchievementScript>();
		achievementScript.achievementTextField = achievementText;
		achievementScript.achievementTextureField = achievementTexture;
		achievementScript.announcement = announcement;
	}

	/// <summary>
	/// UpgradeSpell calls this with plus as the background and the spell's button icon as the
	/// achievement texture.
	/// </summary>
	public void UnlockAchievement(Texture background, Texture achievementTexture, string achievementText){
		Transform achievement = Instantiate(achievementObject, new Vector3(0,0,0), transform.rotation) as Transform;
		achievement.gameObject.AddComponent("AchievementScript");

		AchievementScript achievementScript = achievement.GetComponent<AchievementScript>();
		achievementScript.backgroundTexture = background;
		achievementScript.achievementTextField = achievementText;
		achievementScript.achievementTextureField = achievementTexture;
		achievementScript.announcement = announcement;
	}

	/// <summary>
	/// Same as the three-argument overload but also passes a plus count; only the "++" upgrades use
	/// it, passing 2.
	/// </summary>
	public void UnlockAchievement(Texture background, Texture achievementTexture, string achievementText, int numberOfPlusses){
		Transform achievement = Instantiate(achievementObject, new Vector3(0,0,0), transform.rotation) as Transform;
		achievement.gameObject.AddComponent("AchievementScript");
		AchievementScript achievementScript = achievement.GetComponent<AchievementScript>();
		achievementScript.backgroundTexture = background;
		achievementScript.numberOfPlusses = numberOfPlusses;
		achievementScript.achievementTextField = achievementText;
		achievementScript.achievementTextureField = achievementTexture;
		achievementScript.announcement = announcement;
	}

	void checkAchievements(){
	}

	public void LevelUpAchievement(){
		// The caption is built from the current level, so level 5 gives "LEVEL 5!" beside the
		// levelUpArrow icon.
		UnlockAchievement(levelUpArrow, "LEVEL " + PlayerPref.Instance.level + "!");
	}
	/// <summary>
	/// Matching is exact and case-sensitive, and an unknown key shows nothing. Lowercase spell keys
	/// take their icon from UI.Instance. Rune keys ending in 1 or 2 use the plus icon with a
	/// "Basic" or "Advanced" caption. The "\n" in each caption splits it into two lines.
	/// </summary>
	public void UnlockSpell(string spell){
		if ( spell == "ignite"){
			UnlockAchievement(UI.Instance.igniteButtonTexture, "NEW SPELL: \nIgnite");
		} else if ( spell == "meteor"){
			UnlockAchievement(UI.Instance.meteorButtonTexture, "NEW SPELL: \nMeteor");
		} else if ( spell == "sprint"){
			UnlockAchievement(UI.Instance.sprintButtonTexture, "NEW SPELL: \nSprint");
		} else if ( spell == "firebreath"){
			UnlockAchievement(UI.Instance.firebreathButtonTexture, "NEW SPELL: \nFirebreath");
		} else if ( spell == "plasma"){
			UnlockAchievement(UI.Instance.plasmaButtonTexture, "NEW SPELL: \nPlasma");
		} else if ( spell == "tornado"){
			UnlockAchievement(UI.Instance.tornadoButtonTexture, "NEW SPELL: \nTornado");
		} else if ( spell == "pillar"){
			UnlockAchievement(UI.Instance.pillarButtonTexture, "NEW SPELL: \nPillar");
		} else if ( spell == "meltdown"){
			UnlockAchievement(UI.Instance.meltdownButtonTexture, "NEW SPELL: \nMeltdown");
		} else if ( spell == "GeneralRunes1"){
			UnlockAchievement(plus, "UNLOCKED \nBasic General Runes");
		} else if ( spell == "GeneralRunes2"){
			UnlockAchievement(plus, "UNLOCKED \nAdvanced General Runes");
		} else if ( spell == "FireboltRunes1"){
			UnlockAchievement(plus, "UNLOCKED \nBasic Firebolt Runes");
		} else if ( spell == "FireboltRunes2"){
			UnlockAchievement(plus, "UNLOCKED \nAdvanced Firebolt Runes");
		} else if ( spell == "IgniteRunes1"){
			UnlockAchievement(plus, "UNLOCKED \nBasic Ignite Runes");
		} else if ( spell == "IgniteRunes2"){
			UnlockAchievement(plus, "UNLOCKED \nAdvanced Ignite Runes");
		} else if ( spell == "MeteorRunes1"){
			UnlockAchievement(plus, "UNLOCKED \nBasic Meteor Runes");
		} else if ( spell == "MeteorRunes2"){
			UnlockAchievement(plus, "UNLOCKED \nAdvanced Meteor Runes");
		} else if ( spell == "SprintRunes1"){
			UnlockAchievement(plus, "UNLOCKED \nBasic Sprint Runes");
		} else if ( spell == "SprintRunes2"){
			UnlockAchievement(plus, "UNLOCKED \nAdvanced Sprint Runes");
		} else if ( spell == "FirebreathRunes1"){
			UnlockAchievement(plus, "UNLOCKED \nBasic Firebreath Runes");
		} else if ( spell == "FirebreathRunes2"){
			UnlockAchievement(plus, "UNLOCKED \nAdvanced Firebreath Runes");
		} else if ( spell == "PlasmaRunes1"){
			UnlockAchievement(plus, "UNLOCKED \nBasic Plasma Runes");
		} else if ( spell == "PlasmaRunes2"){
			UnlockAchievement(plus, "UNLOCKED \nAdvanced Plasma Runes");
		} else if ( spell == "TornadoRunes1"){
			UnlockAchievement(plus, "UNLOCKED \nBasic Tornado Runes");
		} else if ( spell == "TornadoRunes2"){
			UnlockAchievement(plus, "UNLOCKED \nAdvanced Tornado Runes");
		} else if ( spell == "PillarRunes1"){
			UnlockAchievement(plus, "UNLOCKED \nBasic Pillar Runes");
		} else if ( spell == "PillarRunes2"){
			UnlockAchievement(plus, "UNLOCKED \nAdvanced Pillar Runes");
		} else if ( spell == "MeltdownRunes1"){
			UnlockAchievement(plus, "UNLOCKED \nBasic Meltdown Runes");
		} else if ( spell == "MeltdownRunes2"){
			UnlockAchievement(plus, "UNLOCKED \nAdvanced Meltdown Runes");
		} else if ( spell == "Runes"){
			UnlockAchievement(plus, "UNLOCKED \nRunes");
		 }
	}

	/// <summary>
	/// A key ending in "+" marks one rank and "++" two; only ignite and meteor have "++" entries.
	/// An unmatched key produces no announcement.
	/// </summary>
	public void UpgradeSpell(string spell){
		if (spell == "ignite+"){
			// Unlike the other "+" captions, this one reads "Ignite rank 2" rather than "Ignite+".
			UnlockAchievement(plus, UI.Instance.igniteButtonTexture, "SPELL UPGRADE: \nIgnite rank 2");
		} else if ( spell == "meteor+"){
			UnlockAchievement(plus, UI.Instance.meteorButtonTexture, "SPELL UPGRADE: \nMeteor+");
		} else if ( spell == "sprint+"){
			UnlockAchievement(plus, UI.Instance.sprintButtonTexture, "SPELL UPGRADE: \nSprint+");
		} else if ( spell == "firebreath+"){
			UnlockAchievement(plus, UI.Instance.firebreathButtonTexture, "SPELL UPGRADE: \nFirebreath+");
		} else if ( spell == "plasma+"){
			UnlockAchievement(plus, UI.Instance.plasmaButtonTexture, "SPELL UPGRADE: \nPlasma+");
		} else if ( spell == "tornado+"){
			UnlockAchievement(plus, UI.Instance.tornadoButtonTexture, "SPELL UPGRADE: \nTornado+");
		} else if ( spell == "pillar+"){
			UnlockAchievement(plus, UI.Instance.pillarButtonTexture, "SPELL UPGRADE: \nPillar+");
		} else if ( spell == "meltdown+"){
			UnlockAchievement(plus, UI.Instance.meltdownButtonTexture, "SPELL UPGRADE: \nMeltdown+");
		//now for +2 rank pieces
		} else if ( spell == "ignite++"){
			// Passing 2 makes the announcement carry two plusses instead of the default count.
			UnlockAchievement(plus, UI.Instance.igniteButtonTexture, "SPELL UPGRADE: \nIgnite++", 2);
		} else if ( spell == "meteor++"){
			UnlockAchievement(plus, UI.Instance.meteorButtonTexture, "SPELL UPGRADE: \nMeteor++", 2);
		}
	}
}
