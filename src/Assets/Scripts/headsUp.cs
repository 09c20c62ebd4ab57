/*
 * Draws blinking highlights over spell buttons and a Spellbook tab hint. Update flips BlinkOn
 * every half countdown. It also rebuilds every rectangle from the UI singleton's button positions
 * and the current screen size. OnGUI then draws into those rectangles, where a check flag of 1
 * marks an item to highlight. With the TAB menu open on toolbar tab 0, each flagged spell button
 * gets a frame; with both the TAB and ESC menus closed, the tab hint is drawn instead. Both
 * methods read UI.Instance, so it must exist before the first frame.
 */
using UnityEngine;

public class headsUp : MonoBehaviour {
	public static headsUp Instance;

	public Texture tabButton;
	public Texture headsUpPicture;
	public Texture arrow;
	public bool BlinkOn;
	float BlinkTime;
	public int checkSpellstab;
	public int checkPerksTab;
	public int checkIgnite; public int checkMeteor; public int checkSprint; public int checkFirebreath; public int checkPlasma; public int checkTornado; public int checkPillar; public int checkMeltdown;
	public int checkGeneralPerks; public int checkFireboltPerks; public int checkIgnitePerks;
	public int checkMeteorPerks; public int checkSprintPerks; public int checkFirebreathPerks;
	public int checkPlasmaPerks; public int checkTornadoPerks; public int checkPillarPerks;
	public int checkMeltdownPerks;
	
	public Texture SpellsToolbarTexture1;
	
	Rect spellsTabRect;
	Rect igniteRect;
	Rect meteorRect;
	Rect sprintRect;
	Rect firebreathRect;
	Rect plasmaRect;
	Rect tornadoRect;
	Rect pillarRect;
	Rect meltdownRect;
	Rect TABrect;
	Rect TABPicturerect;
	public Rect GeneralPerksRect;
	public Rect FireboltPerksRect;
	public Rect IgnitePerksRect;
	public Rect MeteorPerksRect;
	public Rect SprintPerksRect;
	public Rect FirebreathPerksRect;
	public Rect PlasmaPerksRect;
	public Rect TornadoPerksRect;
	public Rect PillarPerksRect;
	public Rect MeltdownPerksRect;
	public Rect spellsSelectionButtonRect;
	public Rect perksSelectionButtonRect;
	
	string spellTabtext;
	
	// Use this for initialization
	void Awake () {
		// Other scripts reach this component through Instance; if there is more than one headsUp,
		// the one that wakes last is kept.
		Instance = this;
	}
	
	void Start () {
		spellTabtext = "Spellbook";
		BlinkTime = 0.5f;
	}
	
	void Update () {
		if(BlinkTime > 0){
			// Subtracts the fixed physics step, not the frame time, once per rendered frame. With
			// a 0.02 step, the 0.5 countdown takes 25 frames, so the blink speed follows the frame
			// rate.
			BlinkTime -= Time.fixedDeltaTime;
		} else {
			BlinkTime = 0.5f;
			// BlinkOn flips at the end of each countdown, so one full blink on and off takes two
			// countdowns.
			if(BlinkOn){
				BlinkOn = false;
			} else {
				BlinkOn = true;
			}
		}
			// Each highlight frame is the button's rectangle grown by 5 on every side. A button at
			// (100, 200) sized 64x64 gives a frame at (95, 195) sized 74x74. The frames are
			// rebuilt every frame, so they follow the buttons when these move.
			igniteRect = new Rect(UI.Instance.igniteButton.left - 5, UI.Instance.igniteButton.top - 5, UI.Instance.igniteButton.width + 10, UI.Instance.igniteButton.height + 10);
			meteorRect = new Rect(UI.Instance.meteorButton.left - 5, UI.Instance.meteorButton.top - 5, UI.Instance.meteorButton.width + 10, UI.Instance.meteorButton.height + 10);
			sprintRect = new Rect(UI.Instance.sprintButton.left - 5, UI.Instance.sprintButton.top - 5, UI.Instance.sprintButton.width + 10, UI.Instance.sprintButton.height + 10); 
			firebreathRect = new Rect(UI.Instance.firebreathButton.left - 5, UI.Instance.firebreathButton.top - 5, UI.Instance.firebreathButton.width + 10, UI.Instance.firebreathButton.height + 10); 
			plasmaRect = new Rect(UI.Instance.plasmaButton.left - 5, UI.Instance.plasmaButton.top - 5, UI.Instance.plasmaButton.width + 10, UI.Instance.plasmaButton.height + 10);
			tornadoRect = new Rect(UI.Instance.tornadoButton.left - 5, UI.Instance.tornadoButton.top - 5, UI.Instance.tornadoButton.width + 10, UI.Instance.tornadoButton.height + 10); 
			pillarRect = new Rect(UI.Instance.pillarButton.left - 5, UI.Instance.pillarButton.top - 5, UI.Instance.pillarButton.width + 10, UI.Instance.pillarButton.height + 10); 
			meltdownRect = new Rect(UI.Instance.meltdownButton.left - 5, UI.Instance.meltdownButton.top - 5, UI.Instance.meltdownButton.width +  10, UI.Instance.meltdownButton.height + 10); 
			
		// Perk icons sit in a 5-column grid with rows at y 70 and 120. Screen.width/5 is integer
		// division, so on a 1024-wide screen the columns start at 0, 204, 408, 612 and 816.
		GeneralPerksRect = new Rect(Screen.width/5 * 0, 70, 50, 50);
		FireboltPerksRect = new Rect(Screen.width/5 * 1, 70, 50, 50);
		IgnitePerksRect = new Rect(Screen.width/5 * 2, 70, 50, 50);
		MeteorPerksRect = new Rect(Screen.width/5 * 3, 70, 50, 50);
		SprintPerksRect = new Rect(Screen.width/5 * 4, 70, 50, 50);
		FirebreathPerksRect = new Rect(Screen.width/5 * 0, 120, 50, 50);
		PlasmaPerksRect = new Rect(Screen.width/5 * 1, 120, 50, 50);
		TornadoPerksRect = new Rect(Screen.width/5 * 2, 120, 50, 50);
		PillarPerksRect = new Rect(Screen.width/5 * 3, 120, 50, 50);
		MeltdownPerksRect = new Rect(Screen.width/5 * 4, 120, 50, 50);
		// The tab hint is a 30-high box 340 above the screen bottom. The 100x100 picture sits
		// directly below it, starting at 310 above the bottom, where the box ends.
		TABrect = new Rect(0, Screen.height - 340, 100, 30);
		TABPicturerect = new Rect(0, Screen.height - 310, 100, 100);
		spellsSelectionButtonRect = new Rect(Screen.width/2 - 255, 5, 65, 65);
		perksSelectionButtonRect = new Rect(Screen.width/2, 5, 65, 65);
	}
	void OnGUI () {
		// In IMGUI, scripts with a lower GUI.depth draw on top, so anything drawn at depth 0
		// covers these highlights.
		GUI.depth = 1;
		// The branches are checked in order: an open TAB menu comes first, then the ESC menu,
		// which draws nothing. The tab hint is drawn only when both menus are closed.
		if(UI.Instance.TABmenu){
			if(UI.Instance.toolbarInt == 0){
			if(BlinkOn){
				// Each flagged button gets its frame only while BlinkOn is true, which makes the
				// frame blink.
				if(checkIgnite == 1){ GUI.DrawTexture(igniteRect, headsUpPicture);}
				if(checkMeteor == 1){ GUI.DrawTexture(meteorRect, headsUpPicture);}
				if(checkSprint == 1){ GUI.DrawTexture(sprintRect, headsUpPicture);}
				if(checkFirebreath == 1){ GUI.DrawTexture(firebreathRect, headsUpPicture);}
				if(checkPlasma == 1){ GUI.DrawTexture(plasmaRect, headsUpPicture);}
				if(checkTornado == 1){ GUI.DrawTexture(tornadoRect, headsUpPicture);}
				if(checkPillar == 1){ GUI.DrawTexture(pillarRect, headsUpPicture);}
				if(checkMeltdown == 1){ GUI.DrawTexture(meltdownRect, headsUpPicture);}
				}
			} else	if(UI.Instance.toolbarInt == 1)	
					{
					if (Instance.BlinkOn)	
					{
					}
					}
		} else 
			if(UI.Instance.ESCmenu)
			{}
		else
			if(BlinkOn)
				{
					// Every flag draws the same box and picture into the same rectangles, so
					// several set flags only repeat one drawing; any single flag is enough to show
					// the hint.
					if(checkIgnite == 1){GUI.Box(TABrect,spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(checkMeteor == 1){GUI.Box(TABrect,spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(checkSprint == 1){GUI.Box(TABrect,spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(checkFirebreath == 1){GUI.Box(TABrect,spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(checkPlasma == 1){GUI.Box(TABrect,spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(checkTornado == 1){GUI.Box(TABrect,spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(checkPillar == 1){GUI.Box(TABrect,spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(checkMeltdown == 1){GUI.Box(TABrect,spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(Instance.checkGeneralPerks == 1){GUI.Box(TABrect, spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(Instance.checkFireboltPerks == 1){GUI.Box(TABrect, spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(Instance.checkIgnitePerks == 1){GUI.Box(TABrect, spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(Instance.checkMeteorPerks == 1){GUI.Box(TABrect, spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(Instance.checkSprintPerks == 1){GUI.Box(TABrect, spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(Instance.checkFirebreathPerks == 1){GUI.Box(TABrect, spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(Instance.checkPlasmaPerks == 1){GUI.Box(TABrect, spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(Instance.checkTornadoPerks == 1){GUI.Box(TABrect, spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(Instance.checkPillarPerks == 1){GUI.Box(TABrect, spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					if(Instance.checkMeltdownPerks == 1){GUI.Box(TABrect, spellTabtext, UI.Instance.toolbarStyle); GUI.DrawTexture(TABPicturerect, tabButton);}
					
				}
			
	}
}
