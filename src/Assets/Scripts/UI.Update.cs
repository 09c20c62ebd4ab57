/*
 * Runs every frame as this UI's Unity Update step. It first calls the Keybinds and
 * ManageScrollingText helpers. It then refreshes cursor lock, the perk popup position and the
 * mana, health and XP bar lengths from the PlayerPref singleton. Next it handles death, the Escape
 * and Tab pause menus and the 1–4 spell hotkeys, which all share the skillPause, ESCmenu and
 * TABmenu flags and Time.timeScale. Finally it rebuilds each spell and perk label string from the
 * chosen flags and PlayerPref upgrade levels, so the labels follow the current state within one
 * frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class UI : MonoBehaviour {
	
	void Update () {
		
		// These helpers run before everything below, so any flag they change is seen by the rest
		// of this frame.
		Keybinds ();
		ManageScrollingText ();
		
		// Pixel distance between the mouse and screenMiddleTransform projected into screen space
		// by this camera.
		screenMiddleDistanceToMouse = Vector3.Distance(camera.WorldToScreenPoint(screenMiddleTransform.position), Input.mousePosition);
		// Recomputed every frame so it follows window resizes; a 1920-pixel-wide window gives 384.
		achievementButtonWidth = Screen.width / 5;
		
		
		// Cursor lock is driven only by skillPause: any pause (menu or death) frees the cursor,
		// and gameplay locks it again.
		if(skillPause){
			Screen.lockCursor = false;
		} else if (!skillPause){
			Screen.lockCursor = true;
		}
		
		
		// Input.mousePosition has its origin at the bottom-left. On the right half of the screen
		// the popup anchor moves 210 pixels left of the cursor so the popup stays on screen.
		if(Input.mousePosition.x > Screen.width/2){
			PerkMousePosition.x = Input.mousePosition.x - 210;
		} else {
			PerkMousePosition.x = Input.mousePosition.x;
		}
		
		// Flips y into GUI coordinates, which have a top-left origin. In the lower half the anchor
		// also rises 210 pixels: with a 1080-pixel screen and mouse y 100, y becomes 1080 - 100 -
		// 210 = 770.
		if(Input.mousePosition.y < Screen.height/2){
			PerkMousePosition.y = Screen.height - Input.mousePosition.y - 210;
		} else {
			PerkMousePosition.y = Screen.height - Input.mousePosition.y;
		}
		
		// The bar length is 320 divided by the max/current ratio, which equals 320 scaled by the
		// fill fraction: maxMana 100 and curMana 50 give 320 / 2 = 160.
		manaBarLength = 320 / (PlayerPref.Instance.maxMana/PlayerPref.Instance.curMana);
		healthBarLength = 320 / (PlayerPref.Instance.maxHealth/PlayerPref.Instance.curHealth);
		// Measures XP progress within the current level band, not from zero, and the casts force
		// float division. With minXP 100, maxXP 300 and curXP 200 the ratio is 200 / 100 = 2, so
		// the bar spans half of Screen.width.
		XPBarLength = Screen.width / ((float)(PlayerPref.Instance.maxXP - PlayerPref.Instance.minXP) /((float)(PlayerPref.Instance.curXP - PlayerPref.Instance.minXP)));
		
		// Runs only while hasDied is false. The coroutine is started by name on the Player
		// instance. Setting skillPause here means the cursor-lock block above unlocks the cursor
		// on the following frame.
		if(PlayerPref.Instance.curHealth <= 0 && !Player.Instance.hasDied){
			Player.Instance.StartCoroutine("Death");
			Screen.showCursor = true;
			skillPause = true;
			TABmenu = false;
			ESCmenu = false;
		
		}
		
		// Escape is ignored on the game-over screen. Otherwise it toggles between gameplay and any
		// pause, whether that pause came from Escape, Tab or death.
		if (Input.GetKeyUp (KeyCode.Escape) && !gameOverScreen) {
			if (!skillPause) {
				// Pausing by timeScale 0 freezes scaled time, but this Update keeps running, so
				// the menus stay responsive.
				Time.timeScale = 0;
				pressedSaveButton = false;
				skillPause = true;
				TABmenu = false;
				ESCmenu = true;
				audioClass.Instance.menu();

			} else {
				// Resuming also hides the eight slice renderers that Tab shows, so Escape can
				// close a Tab menu as well.
				Time.timeScale = 1;
				skillPause = false;
				TABmenu = false;
				ESCmenu = false;
				slice1.renderer.enabled = false;
				slice2.renderer.enabled = false;
				slice3.renderer.enabled = false;
				slice4.renderer.enabled = false;
				slice5.renderer.enabled = false;
				slice6.renderer.enabled = false;
				slice7.renderer.enabled = false;
				slice8.renderer.enabled = false;
				// Music returns to the meltdown track if meltdown is still active, otherwise to
				// the combat track.
				if(!meltdownSpell.Instance.meltdownActive){
					audioClass.Instance.combat();
				} else {
					audioClass.Instance.meltdown();
				}
			}
		}
			
		// Tab is blocked while the Escape menu is open, so it cannot turn an Escape pause into the
		// Tab menu. If skillPause is already set, Tab resumes play instead.
		if (Input.GetKeyUp (KeyCode.Tab) && !gameOverScreen && !ESCmenu) {
			if (!skillPause) {
				
				// The eight slices are shown only with the Tab menu and are hidden again on every
				// resume path.
				slice1.renderer.enabled = true;
				slice2.renderer.enabled = true;
				slice3.renderer.enabled = true;
				slice4.renderer.enabled = true;
				slice5.renderer.enabled = true;
				slice6.renderer.enabled = true;
				slice7.renderer.enabled = true;
				slice8.renderer.enabled = true;
				
				// Same pause state as Escape except that TABmenu is set, which lets the two menus
				// be told apart.
				Time.timeScale = 0;
				skillPause = true;
				ESCmenu = false;
				TABmenu = true;
				audioClass.Instance.menu();
			} else {
			
				// Mirrors the Escape resume branch: hide the slices, restore time scale, clear
				// every pause flag and pick the music track.
				slice1.renderer.enabled = false;
				slice2.renderer.enabled = false;
				slice3.renderer.enabled = false;
				slice4.renderer.enabled = false;
				slice5.renderer.enabled = false;
				slice6.renderer.enabled = false;
				slice7.renderer.enabled = false;
				slice8.renderer.enabled = false;
			
			
				Time.timeScale = 1;
				skillPause = false;
				ESCmenu = false;
				TABmenu = false;
				if(!meltdownSpell.Instance.meltdownActive){
					audioClass.Instance.combat();
				} else {
					audioClass.Instance.meltdown();
				}
			}
		}
		
		// The hotkeys are read whatever skillPause is. Each key passes one of the first four
		// ChosenSpells entries to DetermineSpell.
		if(Input.GetKeyUp("1")){
			DetermineSpell(ChosenSpells[0]);
		}
		
		if(Input.GetKeyUp("2")){
			DetermineSpell(ChosenSpells[1]);
		}
		
		if(Input.GetKeyUp("3")){
			DetermineSpell(ChosenSpells[2]);
		}
		
		if(Input.GetKeyUp("4")){
			DetermineSpell(ChosenSpells[3]);
		}
		
		
		// Each spell label is shown in upper case while that spell is chosen and in mixed case
		// otherwise. The labels are rebuilt every frame, so toggling a chosen flag updates the
		// text at once.
		if(igniteChosen){
			igniteName = "IGNITE";
		} else { 
			igniteName ="Ignite";
		}
		
		if(meteorChosen){
			meteorName = "METEOR";
		} else {
			meteorName = "Meteor";
		}
		
		if (sprintChosen){ 
			sprintName =  "SPRINT";
		} else {
			sprintName = "Sprint";
		}
		
		// The chosen form breaks across two lines, unlike the unchosen single-word form.
		if (firebreathChosen){ 
			firebreathName =  "FIRE\nBREATH";
		} else {
			firebreathName = "Firebreath";
		}
		
		if (blinkChosen){ 
			blinkName =  "PLASMA";
		} else {
			blinkName = "Plasma";
		}
		
		if (tornadoChosen){ 
			tornadoName =  "TORNADO";
		} else {
			tornadoName = "Tornado";
		}
		
		if (meltdownChosen){ 
			meltdownName =  "MELTDOWN";
		} else {
			meltdownName = "Meltdown";
		}
		
		if (pillarChosen){ 
			pillarName =  "PILLAR";
		} else {
			pillarName = "Pillar";
		}
		
		// Clamps the count to the cap and blocks further picks. With maxChosenSkills 4 and
		// curChosenSkills 5, the count drops to 4 and canAddSkills becomes false. Any count below
		// the cap re-enables adding.
		if(curChosenSkills >= maxChosenSkills){
			curChosenSkills = maxChosenSkills;
			canAddSkills = false;
		} else {
			canAddSkills = true;
		}

		// Perk labels below show the upgrade level as a suffix, with the top level shown as MAX.
		// Here level 0 and any out-of-range value both fall through to the plain name.
		if(PlayerPref.Instance.fireboltCritLevel == 1){
			fireboltCritName = "Critical Firebolt 1";
		} else if(PlayerPref.Instance.fireboltCritLevel == 2){
			fireboltCritName = "Critical Firebolt 2";
		} else if(PlayerPref.Instance.fireboltCritLevel == 3){
			fireboltCritName = "Critical Firebolt MAX";
		} else {
			fireboltCritName = "Critical Firebolt";
		}
		
		if(PlayerPref.Instance.fireboltCritBonusLevel == 0){
			fireboltCritBonusName = "Critical bonus";
		} else if(PlayerPref.Instance.fireboltCritBonusLevel == 1){		
			fireboltCritBonusName = "Critical Bonus 1";
		} else if(PlayerPref.Instance.fireboltCritBonusLevel == 2){
			fireboltCritBonusName = "Critical Bonus 2";
		} else if(PlayerPref.Instance.fireboltCritBonusLevel == 3){
			fireboltCritBonusName = "Critical Bonus MAX";
		} else {
			// An out-of-range level shows the level-1 label here, unlike the firebolt crit label
			// above, which shows the plain name.
			fireboltCritBonusName = "Critical Bonus 1";
		}
		
		if(PlayerPref.Instance.fireboltCritManaBonusLevel == 0){
			fireboltCritManaBonusName = "Firebolt Mana Bonus";
		} else {
			fireboltCritManaBonusName = "Firebolt Mana Bonus MAX";
		}
		
		if(PlayerPref.Instance.fireboltCritStackLevel == 0){
			fireboltCritStackName = "Firebolt Crit Stack";
		} else if(PlayerPref.Instance.fireboltCritStackLevel == 1){
			fireboltCritStackName = "Firebolt Crit Stack 1";
		} else if(PlayerPref.Instance.fireboltCritStackLevel == 2){
			fireboltCritStackName = "Firebolt Crit Stack 2";
		} else if(PlayerPref.Instance.fireboltCritStackLevel == 3){
			fireboltCritStackName = "Firebolt Crit Stack MAX";
		} else {
			fireboltCritStackName = "Firebolt Crit Stack 1";
		}
		
		// This chain has no else branch, so any other level leaves the label with whatever value
		// it held before.
		if(PlayerPref.Instance.fireboltFifthLevel == 0){
			fireboltFifthName = "Firth Firebolt";
		} else if(PlayerPref.Instance.fireboltFifthLevel == 1){
			fireboltFifthName = "Firth Firebolt MAX";
		}
		
		if(PlayerPref.Instance.healthRegenLevel == 0){
			healthRegenname = "Health Regen";
		} else if(PlayerPref.Instance.healthRegenLevel == 1){
			healthRegenname = "Health Regen 1";
		} else if(PlayerPref.Instance.healthRegenLevel == 2){
			healthRegenname = "Health Regen 2";
		} else if(PlayerPref.Instance.healthRegenLevel == 3){
			healthRegenname = "Health Regen MAX";
		} else {
			healthRegenname = "Health Regen 1";
		}
		
		// In two-state perks like this one, any nonzero level shows MAX.
		if(PlayerPref.Instance.manaRegenLevel == 0){
			manaRegenName = "Mana Regen";
		} else {
			manaRegenName = "Mana Regen MAX";
		}
		
		if(PlayerPref.Instance.moveSpeedLevel == 0){
			MoveSpeedName = "Move Speed";
		} else {
			MoveSpeedName = "Move Speed MAX";
		}
		
		// As with the firebolt fifth label, levels outside 0–3 leave the previous label untouched.
		if(PlayerPref.Instance.manaPoolLevel == 0){
			ManaPoolName = "Mana Pool";
		} else if (PlayerPref.Instance.manaPoolLevel == 1){
			ManaPoolName = "Mana Pool 1";
		} else if (PlayerPref.Instance.manaPoolLevel == 2){
			ManaPoolName = "Mana Pool 2 ";
		} else if (PlayerPref.Instance.manaPoolLevel == 3){
			ManaPoolName = "Mana Pool MAX";
		}
		
		if(PlayerPref.Instance.healthPoolLevel == 0){
			healthPoolName = "Health Pool";
		} else if (PlayerPref.Instance.healthPoolLevel == 1){
			healthPoolName = "Health Pool 1";
		} else if (PlayerPref.Instance.healthPoolLevel == 2){
			healthPoolName = "Health Pool 2 ";
		} else if (PlayerPref.Instance.healthPoolLevel == 3){
			healthPoolName = "Health Pool MAX";
		}
		
		if(PlayerPref.Instance.avoidanceLevel == 0){
			avoidanceName = "Avoidance";
		} else if (PlayerPref.Instance.avoidanceLevel == 1){
			avoidanceName = "Avoidance 1";
		} else if (PlayerPref.Instance.avoidanceLevel == 2){
			avoidanceName = "Avoidance 2";
		} else if (PlayerPref.Instance.avoidanceLevel == 3){
			avoidanceName = "Avoidance MAX";
		}
		
		// Only levels 0–2 are mapped here, and level 2 is the MAX label.
		if(PlayerPref.Instance.igniteFreeCastlevel == 0){
			igniteFreeCastName = "Free Ignite";
		} else if(PlayerPref.Instance.igniteFreeCastlevel == 1){
			igniteFreeCastName = "Free Ignite 1";
		} else if(PlayerPref.Instance.igniteFreeCastlevel == 2){
			igniteFreeCastName = "Free Ignite MAX";
		}
		
		if(PlayerPref.Instance.igniteHealLevel == 0){
			igniteHealName = "Ignite Heal";
		} else if(PlayerPref.Instance.igniteHealLevel == 1){
			igniteHealName = "Ignite Heal MAX";
		}
		
		if (PlayerPref.Instance.igniteFreeFirebreathLevel == 0){
			IgniteFreeFirebreathName = "Ignite Breath";
		} else if (PlayerPref.Instance.igniteFreeFirebreathLevel == 1){
			IgniteFreeFirebreathName = "Ignite Breath 1";
		} else if (PlayerPref.Instance.igniteFreeFirebreathLevel == 2){
			IgniteFreeFirebreathName = "Ignite Breath MAX";
		} 
		
		if(PlayerPref.Instance.igniteFreedomLevel == 0){
			igniteFreedomName = "Ignite Freedom";
		} else {
			igniteFreedomName = "Ignite Freedom MAX";
		}
		
		if(PlayerPref.Instance.meteorCollectLevel == 0){
			meteorCollectName = "Meteor Collect";
		} else {
			meteorCollectName = "Meteor Collect MAX";
		}
		
		if(PlayerPref.Instance.meteorManaImmuneLevel == 0){
			meteorManaImmuneName = "Meteor Mana Immune";
		} else if(PlayerPref.Instance.meteorManaImmuneLevel == 1){
			meteorManaImmuneName = "Meteor Mana Immune 1";
		} else if(PlayerPref.Instance.meteorManaImmuneLevel == 2){
			meteorManaImmuneName = "Meteor Mana Immune MAX";
		}
		
		if(PlayerPref.Instance.meteorManaPowerupBonus == 0){
			meteorDoubleManaName = "Meteor Double Mana Powerup";
		} else {
			meteorDoubleManaName = "Meteor Double Mana Powerup MAX";
		}
		
		if(PlayerPref.Instance.meteorBuffZoneLevel == 0){
			meteorBuffZoneName = "Meteor Buff Zone";
		} else {
			meteorBuffZoneName = "Meteor Buff Zone MAX";
		}
		
		if(PlayerPref.Instance.meteorDDlevel == 0){
			meteorDDName = "Meteor Double Damage";
		} else {
			meteorDDName = "Meteor Double Damage MAX";
		}
		
		// The sprint perks treat every level other than 0 and 1, including negative values, as
		// MAX.
		if(PlayerPref.Instance.forwardSprintLevel == 0){
			forwardSprintHPName = "Forward Sprint HP Regen";
		} else if (PlayerPref.Instance.forwardSprintLevel == 1){
			forwardSprintHPName = "Forward Sprint HP Regen 1";
		} else {
			forwardSprintHPName = "Forward Sprint HP Regen MAX";
		}
		
		if(PlayerPref.Instance.backSprintLevel == 0){
			backSprintName ="Backwords Sprint Mana Regen";
		} else if (PlayerPref.Instance.backSprintLevel ==1){
			backSprintName = "Backwords Sprint Mana Regen 1";
		} else {
			backSprintName = "Backwords Sprint Mana Regen MAX";
		}
		
		if(PlayerPref.Instance.sprintRefreshLevel == 0){
			sprintRefreshName = "Sprint Refresh";
		} else if (PlayerPref.Instance.sprintRefreshLevel == 1){
			sprintRefreshName = "Sprint Refresh 1";
		} else {
			sprintRefreshName = "Sprint Refresh MAX";
		}
		
		if(PlayerPref.Instance.sprintMineImmuneLevel == 0){
			sprintMineImmuneName = "Sprint Mine Immune";
		} else if (PlayerPref.Instance.sprintMineImmuneLevel == 1){
			sprintMineImmuneName = "Sprint Mine Immune 1";
		} else {
			sprintMineImmuneName = "Sprint Mine Immune MAX";
		}
		
		if(PlayerPref.Instance.sprintPillarLevel == 0){
			sprintPillarName = "Sprint Pillar";
		} else {
			sprintPillarName = "Sprint Pillar MAX";
		}
		
		if (PlayerPref.Instance.firebreathCritManaBackLevel == 0){
			firebreathManaBackName ="Firebreath Crit Mana";
		} else {
			firebreathManaBackName = "Firebreath Crit Mana MAX";
		}
		
		if (PlayerPref.Instance.firebreathDoubleHPpowerupLevel == 0){
			firebreathDoubleHPname = "Firebreath Double HP Powerup";
		} else {
			firebreathDoubleHPname = "Firebreath Double HP Powerup MAX";
		}
		
		if (PlayerPref.Instance.firebreathRefreshLevel == 0){
			firebreathRefreshName = "Firebreath Refresh";
		} else {
			firebreathRefreshName = "Firebreath Refresh MAX";
		}
		
		if (PlayerPref.Instance.firebreathIgnitePillarLevel == 0){
			FirebreathignitePillarName = "Burning Pillar";
		} else {
			FirebreathignitePillarName = "Burning Pillar MAX";
		}
		
		if (PlayerPref.Instance.plasmaFireboltsLevel == 0){
			plasmaFireboltsName = "Plasma Firebolts";
		} else {
			plasmaFireboltsName = "Plasma Firebolts MAX";
		}
		
		if(PlayerPref.Instance.plasmaSpeedLevel == 0){
			plasmaSPeedName = "Plasma Speed";
		} else {
			plasmaSPeedName = "Plasma Speed MAX";
		}
		
		// This label is constant and does not read any PlayerPref level.
		tankMelterhName = "Tank Melter \nNOT IMPLEMETED";
		
		// Maps levels 0–2 with level 2 as MAX, and leaves the label unchanged for any other value.
		if(PlayerPref.Instance.passivePlasmaLevel == 0){
			passivePlasmaName = "Passive Plasma";
		} else if (PlayerPref.Instance.passivePlasmaLevel == 1){
			passivePlasmaName = "Passive Plasma 1";
		} else if (PlayerPref.Instance.passivePlasmaLevel == 2){
			passivePlasmaName = "Passive Plasma MAX";
		}
		
		if(PlayerPref.Instance.tornadoPillarLevel == 0){
			tornadoPillarName = "Tornado Pillar";
		} else {
			tornadoPillarName = "Tornado Pillar MAX";
		}
		
		if(PlayerPref.Instance.tornadoBoltLevel == 0){
			tornadoBoltName = "Tornado Bolt";
		} else {
			tornadoBoltName = "Tornado Bolt MAX";
		}
		
		if(PlayerPref.Instance.tornadoDoubleXPLevel == 0){
			tornadoDoubleXPName = "Tornado Double XP";
		} else {
			tornadoDoubleXPName = "Tornado Double XP MAX";
		}
		
		if(PlayerPref.Instance.tornadoLeechLevel == 0){
			tornadoLeechName = "Tornado Leech";
		} else {
			tornadoLeechName = "Tornado Leech MAX";
		}
		
		if(PlayerPref.Instance.pillarRegenLevel == 0){
			pillarRegenName = "Pillar Regen";
		} else {
			pillarRegenName = "Pillar Regen MAX";
		}	
		
		if(PlayerPref.Instance.pillarTornadoLevel == 0){
			pillarTornadoName = "Pillar Tornado";
		} else {
			pillarTornadoName = "Pillar Tornado MAX";
		}	
		
		if(PlayerPref.Instance.pillarLifetimeLevel == 0){
			pillarLifetimeName = "Pillar Lifetime";
		} else {
			pillarLifetimeName = "Pillar Lifetime MAX";
		}	
		
		if(PlayerPref.Instance.endlessFireLevel == 0){
			endlessFireName = "Endless Fire";
		} else {
			endlessFireName = "Endless Fire MAX";
		}
		
		// Same three-level mapping with no fallback, so an unmapped level keeps the last label.
		if(PlayerPref.Instance.moltenSkinLevel == 0){
			moltenSkinName = "Molten Skin";
		} else if(PlayerPref.Instance.moltenSkinLevel == 1){
			moltenSkinName = "Molten Skin 1";
		} else if(PlayerPref.Instance.moltenSkinLevel == 2){
			moltenSkinName = "Molten Skin MAX";
		}
		
		// The multiplier and crit perks for firebreath, meteor and tornado are all two-state:
		// level 0 shows the plain name and anything else shows MAX.
		if(PlayerPref.Instance.firebreathMultiplierLevel == 0){
			firebreathMultiplierName = "Firebreath Multiplier";
		} else {
			firebreathMultiplierName = "Firebreath Multiplier MAX";
		}
		
		if(PlayerPref.Instance.meteorMultiplierLevel == 0){
			meteorMultiplierName = "Meteor Multiplier";
		} else {
			meteorMultiplierName = "Meteor Multiplier MAX";
		}
		
		if(PlayerPref.Instance.tornadoMultiplierLevel == 0){
			tornadoMultiplierName = "Tornado Multiplier";
		} else {
			tornadoMultiplierName = "Tornado Multiplier MAX";
		}
		
		if(PlayerPref.Instance.tornadoCritLevel == 0){
			tornadoCritName = "Tornado Crit";
		} else {
			tornadoCritName = "Tornado Crit MAX";
		}
		
		if(PlayerPref.Instance.meteorCritLevel == 0){
			meteorCritName = "Meteor Crit";
		} else {
			meteorCritName = "Meteor Crit MAX";
		}		
		
		// The pillar and meltdown perks to the end of the method follow the same two-state rule.
		if(PlayerPref.Instance.pillarNegationLevel == 0){
			pillarNegationName = "Pillar Negation";
		} else {
			pillarNegationName = "Pillar Negation MAX";
		}	
		
		if(PlayerPref.Instance.rapidMeltdownLevel == 0){
			rapidMeltdownName = "Rapid Meltdown";
		} else {
			rapidMeltdownName = "Rapid Meltdown MAX";
		}	
		
		if(PlayerPref.Instance.lastingMeltdownLevel == 0){
			lastingMeltdownName = "Lasting Meltdown";
		} else {
			lastingMeltdownName = "Lasting Meltdown MAX";
		}	
		
		if(PlayerPref.Instance.meltdownXPLevel == 0){
			meltdownXPname = "Meltdown XP";
		} else {
			meltdownXPname = "Meltdown XP MAX";
		}	
		
		if(PlayerPref.Instance.meltdownCurrencyLevel == 0){
			meltdownCurrencyName = "Meltdown Currency";
		} else {
			meltdownCurrencyName = "Meltdown Currency MAX";
		}	
		
		if(PlayerPref.Instance.meltdownStopLevel == 0){
			meltdownStopName = "Meltdown Stop";
		} else {
			meltdownStopName = "Meltdown Stop MAX";
		}	
		
		if(PlayerPref.Instance.meltdownNegateLevel == 0){
			meltdownNegateName = "Meltdown Negate";
		} else {
			meltdownNegateName = "Meltdown Negate MAX";
		}	
		
		
	}
	
	
	
}
