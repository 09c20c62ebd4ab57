/*
 * Holds the state of the player's on-screen interface as one Unity component: GUI styles,
 * textures, button anchors and sizes, menu flags and the chosen-spell lists, most of them set in
 * the inspector. Awake runs first: it locks the cursor, publishes the component through the static
 * Instance and sizes the health and mana bars from the screen width. Start then overwrites several
 * inspector values with fixed defaults: every spell button becomes 100 by 100, the skill limit
 * becomes 4, and the tab labels are replaced. It also hides the cursor, resets the game speed and
 * starts the looping bar animations.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class UI : MonoBehaviour {
	
	public GUIStyle enemyHealthbar;
	public GUIStyle toolbarStyle;
	public GUIStyle progressbarStyle;
	public GUIStyle tooltip;
	
	/// <summary>
	/// Mouse-side flags; Start sets both back to false.
	/// </summary>
	bool mouseToRight = false;
	bool mouseToLeft = false;
	public Texture metalPanels;
	
	/// <summary>
	/// Start resets this to 0.
	/// </summary>
	public float time;
	private float mouseDistanceToMiddle;
	public float screenMiddleDistanceToMouse;
	
	public Transform screenMiddleTransform;
	
	/// <summary>
	/// Each spell button pairs an inspector Transform with a width and height, but Start sets every
	/// one of those sizes to 100, so sizes typed into the inspector do not survive into play.
	/// </summary>
	public Transform ignite_3D_Button_Location;
	public float igniteButtonWidth;
	public float igniteButtonHeight;
	
	public Transform meteor_3D_Button_Location;
	public float meteorButtonWidth;
	public float meteorButtonHeight;
	
	public Transform sprint_3D_Button_Location;
	public float sprintButtonWidth;
	public float sprintButtonHeight;
	
	public Transform firebreath_3D_Button_Location;
	public float firebreathButtonWidth;
	public float firebreathButtonHeight;
	
	public Transform meltdown_3D_Button_Location;
	public float meltdownButtonWidth;
	public float meltdownButtonHeight;
	
	public Transform pillar_3D_Button_Location;
	public float pillarButtonWidth;
	public float pillarButtonHeight;
	
	public Transform tornado_3D_Button_Location;
	public float tornadoButtonWidth;
	public float tornadoButtonHeight;
	
	public Transform plasma_3D_Button_Location;
	public float plasmaButtonWidth;
	public float plasmaButtonHeight;
	
	public Transform slice1;
	public Transform slice2;
	public Transform slice3;
	public Transform slice4;
	public Transform slice5;
	public Transform slice6;
	public Transform slice7;
	public Transform slice8;
	
	public Texture basic;
	public Texture advanced;
	
	/// <summary>
	/// Each rune has a second texture with a "b" suffix, giving sixteen pairs.
	/// </summary>
	public Texture rune1;		public Texture rune1b;
	public Texture rune2;		public Texture rune2b;
	public Texture rune3;		public Texture rune3b;
	public Texture rune4;		public Texture rune4b;
	public Texture rune5;		public Texture rune5b;
	
	public Texture rune6;		public Texture rune6b;
	public Texture rune7;		public Texture rune7b;
	public Texture rune8;		public Texture rune8b;
	public Texture rune9;		public Texture rune9b;
	public Texture rune10;		public Texture rune10b;
	
	public Texture rune11;		public Texture rune11b;
	public Texture rune12;		public Texture rune12b;
	public Texture rune13;		public Texture rune13b;
	public Texture rune14;		public Texture rune14b;
	public Texture rune15;		public Texture rune15b;
	
	public Texture rune16;		public Texture rune16b;
	
	/// <summary>
	/// Created empty when the field is declared, so it is never null when the component starts.
	/// </summary>
	private List<Texture> spellButtonTexturesList = new List<Texture>();
	
	Rect spellButton1;
	Rect spellButton2;
	Rect spellButton3;
	Rect spellButton4;
	public Rect igniteButton;
	public Rect meteorButton;
	public Rect sprintButton;
	public Rect firebreathButton;
	public Rect plasmaButton;
	public Rect tornadoButton;
	public Rect pillarButton;
	public Rect meltdownButton;
	
	public Rect MeteorSpellRect;
	public Rect SprintSpellRect;
	public Rect FirebreathSpellRect;
	public Rect PlasmaSpellRect;
	public Rect TornadoSpellRect;
	public Rect PillarSpellRect;
	public Rect MeltdownSpellRect;
	
	public Texture mainUI;
	public Texture skillSelected;
	
	/// <summary>
	/// Every spell has two button textures, a normal one and a NoMana one.
	/// </summary>
	public Texture igniteButtonTexture;
	public Texture igniteButtonTextureNoMana;
	
	public Texture meteorButtonTexture;
	public Texture meteorButtonTextureNoMana;
	
	public Texture sprintButtonTexture;
	public Texture sprintButtonTextureNoMana;
	
	public Texture firebreathButtonTexture;
	public Texture firebreathButtonTextureNoMana;
	
	public Texture plasmaButtonTexture;
	public Texture plasmaButtonTextureNoMana;
	
	public Texture tornadoButtonTexture;
	public Texture tornadoButtonTextureNoMana;
	
	public Texture pillarButtonTexture;
	public Texture pillarButtonTextureNoMana;
	
	public Texture meltdownButtonTexture;
	public Texture meltdownButtonTextureNoMana;
	
	/// <summary>
	/// One visibility flag per enemy kind, each matched by a picture texture below.
	/// </summary>
	public bool showBitbot;
	public bool showAgressor;
	public bool showBoomer;
	public bool showCharger;
	public bool showTank;
	public bool showSpawner;

	public Texture BitbotPicture;
	public Texture AgressorPicture;
	public Texture BoomerPicture;
	public Texture ChargerPicture;
	public Texture TankPicture;
	public Texture SpawnerPicture;
	
	public Texture cursor;
	public Texture separator;
	public Texture fullscreenButton;
	
	/// <summary>
	/// Start calls Play on both movie textures, so both must be assigned in the inspector or Start
	/// throws a NullReferenceException.
	/// </summary>
	public MovieTexture hpBar;
	public MovieTexture manaBar;
	public Texture xpBar;
	
	public Texture lockPicture;
	
	Rect cursorRect;
	
	public float XPtextLeft;
	public float XPtextTop;
	
	public float CreditTextLeft;
	public float CreditTextTop;
	
	public float achievementButtonWidth;
	public float achievementButtonHeight;
	
	/// <summary>
	/// Start clears this flag.
	/// </summary>
	bool pressedSaveButton;
	
	/// <summary>
	/// Screen-state flags; Start resets only gameOverScreen.
	/// </summary>
	public bool TABmenu = false;
	public bool ESCmenu = false;
	public bool UIannouncement = false;
	public bool gameOverScreen = false;
	/// <summary>
	/// The XP text starts as "0".
	/// </summary>
	private string xpString = "0";

	public GUIStyle style;
	public GUIStyle chosenStyle;
	public GUIStyle currentStyle;
	
	public GUIStyle transparent;
	
	/// <summary>
	/// Set in Awake, so it is usable once Awake has run; if two UI components exist, the one whose
	/// Awake runs last is kept.
	/// </summary>
	public static UI Instance;
	
	public Texture crosshair;
	
	[HideInInspector]
	public int killCount;
	
	[HideInInspector]
	public List<string> ChosenSpells = new List<string>();
	[HideInInspector]
	public List<Texture> ChosenSpellsNoMana = new List<Texture>();
	
	/// <summary>
	/// Start overwrites this with 4, whatever the inspector holds.
	/// </summary>
	public int maxChosenSkills;
	
	[HideInInspector]
	public int curChosenSkills;
	
	/// <summary>
	/// Screen.width / 3 is integer division done before the value is stored as a float: a width of
	/// 1920 gives 640, and 1000 gives 333, not 333.33.
	/// </summary>
	private void Awake(){
		Screen.lockCursor = true;
		Instance = this;
		healthBarLength = Screen.width / 3;
		manaBarLength = Screen.width / 3;
	}
	
	// Use this for initialization
	void Start () {
		// Start runs after Awake; it forces every spell button to 100 by 100.
		igniteButtonHeight = 100;
		igniteButtonWidth = 100;
		meteorButtonHeight = 100;
		meteorButtonWidth = 100;
		sprintButtonHeight = 100;
		sprintButtonWidth = 100;
		firebreathButtonWidth = 100;
		firebreathButtonHeight = 100;
		meltdownButtonWidth = 100;
		meltdownButtonHeight = 100;
		pillarButtonWidth = 100;
		pillarButtonHeight = 100;
		tornadoButtonWidth = 100;
		tornadoButtonHeight = 100;
		plasmaButtonWidth = 100;
		plasmaButtonHeight = 100;
		time = 0;
		pressedSaveButton = false;
		gameOverScreen = false;
		
		// Hides the cursor; Awake has already locked it.
		Screen.showCursor = false;
		
		mouseToRight = false;
		mouseToLeft = false;
		
		// Sets the game back to normal speed in case an earlier pause left timeScale at 0.
		Time.timeScale = 1;

		// Integer division again: a screen width of 1366 gives 273.
		achievementButtonWidth = Screen.width /5;
		achievementButtonHeight = 100;
		
		// Overrides the inspector value.
		maxChosenSkills = 4;
		
		skillPause = false;
		
		currentStyle = style;
		
		// Start clears seven of the eight chosen flags; pillarChosen keeps its inspector value.
		igniteChosen = false;
		meteorChosen = false;
		sprintChosen = false;
		firebreathChosen = false;
		blinkChosen = false;
		tornadoChosen = false;
		meltdownChosen = false;
		
		canAddSkills = true;

		// Replaces any inspector arrays: two top-level tabs, and ten perk labels starting with
		// "General".
		toolbarStrings = new string[] {"Spells", "Runes"};
		perkbarStrings = new string[]{"General","Firebolt", "Ignite", "Meteor", "Sprint", "Firebreath", "Plasma", "Tornado", "Pillar", "Meltdown"};

		// Loop is set right after Play on each bar, so both animations keep repeating.
		hpBar.Play();
		hpBar.loop = true;
		manaBar.Play();
		manaBar.loop = true;
	}
	
	void FixedUpdate () {
	}
	
	void LateUpdate () {
	}
	
	/// <summary>
	/// Declared without values, so these strings stay null until something assigns them.
	/// </summary>
	string igniteNumber;
	string meteorNumber;
	string sprintNumber;
	string firebreathNumber;
	string blinkNumber;
	string tornadoNumber;
	string meltdownNumber;
	string pillarNumber;	
	
	string igniteName;
	string meteorName;
	string sprintName;
	string firebreathName;
	string blinkName;
	string tornadoName;
	string meltdownName;
	string pillarName;
	
	string igniteTooltip;
	string meteorTooltip;
	
	/// <summary>
	/// Awake sets the health and mana lengths; XPBarLength keeps its inspector value.
	/// </summary>
	public float healthBarLength;
	public float manaBarLength;
	public float XPBarLength;
	
	public bool igniteChosen;
	public bool meteorChosen;
	public bool sprintChosen;
	public bool firebreathChosen;
	public bool blinkChosen;
	public bool tornadoChosen;
	public bool meltdownChosen;
	public bool pillarChosen;
	
	/// <summary>
	/// Start sets this to false.
	/// </summary>
	public bool skillPause;
	
	[HideInInspector]
	public Transform meteorBreakable;
	
	/// <summary>
	/// Start sets this to true.
	/// </summary>
	bool canAddSkills;
	
	public int toolbarInt;
    public string[] toolbarStrings;

	public int PerkbarInt;
	public string[] perkbarStrings;

	Vector2 mousePosition;
	Vector2 PerkMousePosition;
	/// <summary>
	/// The scroll offset starts at the top-left.
	/// </summary>
	public Vector2 scrollPosition = Vector2.zero;
	
	/// <summary>
	/// The perk name strings also stay null until something assigns them.
	/// </summary>
	string fireboltCritName;
	string fireboltCritBonusName;
	string fireboltCritManaBonusName;
	string fireboltCritStackName;
	string fireboltFifthName;

	string healthRegenname;
	string manaRegenName;
	string MoveSpeedName;
	string ManaPoolName;
	string healthPoolName;
	string avoidanceName;

	string endlessFireName;
	string moltenSkinName;


	string igniteFreeCastName;
	string igniteHealName;
	string IgniteFreeFirebreathName;
	string igniteFreedomName;

	string meteorCollectName;
	string meteorManaImmuneName;
	string meteorDoubleManaName;
	string meteorBuffZoneName;
	string meteorDDName;

	string forwardSprintHPName;
	string backSprintName;
	string sprintRefreshName;
	string sprintMineImmuneName;
	string sprintPillarName;

	string firebreathManaBackName;
	string firebreathDoubleHPname;
	string firebreathRefreshName;
	string FirebreathignitePillarName;
	
	string plasmaFireboltsName;
	string plasmaSPeedName;
	string tankMelterhName;
	string passivePlasmaName;

	string tornadoPillarName;
	string tornadoBoltName;
	string tornadoDoubleXPName;
	string tornadoLeechName;

	string pillarRegenName;
	string pillarTornadoName;
	string pillarLifetimeName;
	
	string firebreathMultiplierName;
	string meteorMultiplierName;
	string tornadoMultiplierName;
	
	string meteorCritName;
	string tornadoCritName;

	string pillarNegationName;

	string rapidMeltdownName;
	string lastingMeltdownName;
	string meltdownXPname;
	string meltdownCurrencyName;
	string meltdownStopName;
	string meltdownNegateName;
}
