/*
 * Spell handling for the UI component: casting a spell by name, numbering the hotkeys of chosen
 * spells, building tooltip text, choosing or buying spells, and freezing the game on game over.
 * ChosenSpells is the shared state here: UnlockSpell appends and removes names, and Keybinds turns
 * each name's position in it into the key label shown for that spell. Casting checks the
 * skillPause flag and, for some spells, the player's mana in PlayerPref.Instance, then starts work
 * on that spell's own singleton. Tooltips read mana costs from the same singletons at call time,
 * so their text follows the current costs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public partial class UI : MonoBehaviour {

	/// <summary>
	/// Casts the spell whose display name is given; a name that matches no case does nothing. The
	/// case labels must match the incoming strings exactly, including the newline inside the
	/// Firebreath label. Every branch that acts requires skillPause to be false, and Ignite,
	/// Meteor, Sprint and Meltdown also need enough mana and the spell not already running; the
	/// mana is only compared here, never subtracted.
	/// </summary>
	void DetermineSpell(string spellName){
		switch (spellName){
		case("Ignite"):
			if(!this.skillPause && PlayerPref.Instance.curMana >= Ignite.Instance.manaCost && !Ignite.Instance.igniteOn){
				// Coroutines started by name need the string to equal the method name on the
				// Ignite component; the coroutine runs on that component, so it stops if that
				// GameObject is deactivated or destroyed.
				Ignite.Instance.StartCoroutine("IgniteAnimation");
			}
			break;
			
			
		case("Meteor"):
			// castingMeteor blocks a second cast while one is in progress; the check uses >=, so
			// with curMana 40 and manaCost 40 the cast is still allowed.
			if(!this.skillPause && PlayerPref.Instance.curMana >= MeteorSpawn.Instance.manaCost && !MeteorSpawn.Instance.castingMeteor){
				MeteorSpawn.Instance.StartCoroutine("Meteor");
			}
			break;
			
			
		case("Sprint"):
			// The already-running test reads Player.Instance.isSprinting rather than a flag on
			// Sprint itself.
			if(!this.skillPause && PlayerPref.Instance.curMana >= Sprint.Instance.manaCost && !Player.Instance.isSprinting){
				Sprint.Instance.StartCoroutine("sprint");
			}
			break;
			
		case("Firebreath\n(LMB)"):
			if(!this.skillPause && !Instance.skillPause){
			}
			break;
			
		case("Plasma"):
			if(!this.skillPause){
			}
			break;
			
		case("Tornado"):
			if(!this.skillPause){
				// Tornado and Pillar call their spawn methods directly instead of starting a
				// coroutine, and no mana or running state is checked for them here.
				tornadoSpawn.Instance.tornado();
			}
			break;
			
		case("Meltdown"):
			// Meltdown also needs canUse from meltdownSpell and no meltdown already active in the
			// arena; both coroutines are then started in the same frame, the arena effect first.
			if(!this.skillPause && !arenaanimation.Instance.meltdownActive && meltdownSpell.Instance.canUse && meltdownSpell.Instance.manaCost <= PlayerPref.Instance.curMana){
				arenaanimation.Instance.StartCoroutine("mechanicalMeltdown");
				meltdownSpell.Instance.StartCoroutine("Meltdown");
			}
			break;
			
		case("Pillar"):
			if(!this.skillPause && !Instance.skillPause){
				pillarSpawn.Instance.spawnPillar();
			}
			break;
		}
	}
	
	/// <summary>
	/// Rebuilds the key label for each spell from its position in ChosenSpells: position 0 becomes
	/// "1" and position 2 becomes "3". A spell whose chosen flag is false gets an empty label. If a
	/// flag is true but the name is not in the list, IndexOf returns -1 and the label becomes "0".
	/// </summary>
	void Keybinds(){
		if(igniteChosen){
			igniteNumber = (ChosenSpells.IndexOf("Ignite") + 1).ToString();
		} else {
			igniteNumber = string.Empty;
		}
		
		if(meteorChosen){
			meteorNumber = (ChosenSpells.IndexOf("Meteor") + 1).ToString();
		} else {
			meteorNumber = string.Empty;
		}
		
		if(sprintChosen){
			sprintNumber = (ChosenSpells.IndexOf("Sprint") + 1).ToString();
		} else {
			sprintNumber = string.Empty;
		}
		
		if(blinkChosen){
			// blinkNumber and blinkChosen follow the "Plasma" entry of ChosenSpells.
			blinkNumber = (ChosenSpells.IndexOf("Plasma") + 1).ToString();
		} else {
			blinkNumber = string.Empty;
		}
		
		if(tornadoChosen){
			tornadoNumber = (ChosenSpells.IndexOf("Tornado") + 1).ToString();
		} else {
			tornadoNumber = string.Empty;
		}
		
		if(meltdownChosen){
			meltdownNumber = (ChosenSpells.IndexOf("Meltdown") + 1).ToString();
		} else {
			meltdownNumber = string.Empty;
		}
		
		if(pillarChosen){
			pillarNumber = (ChosenSpells.IndexOf("Pillar") + 1).ToString();
		} else {
			pillarNumber = string.Empty;
		}
	}
	
	/// <summary>
	/// Builds tooltip text for a lowercase spell key or a perk key. A spell tooltip is a title with
	/// one "+" per level above 1, the current mana cost, a blank line and a description; for most
	/// spells any level other than 2 or 3 gets the base text. A perk tooltip shows an unlock notice
	/// until PlayerPref.Instance.level reaches its threshold: at level 9, generalPerkA returns the
	/// level 10 notice, and at level 10 it returns the perk text.
	/// </summary>
	string UpdateTooltips(string name, int level){
		if(name == "meteor"){
			if(level == 2){
				// The cost is read from the spell singleton on each call, so the tooltip changes
				// as soon as manaCost changes.
				return "METEOR+\n" + MeteorSpawn.Instance.manaCost + " mana\n\nCall down two meteors at your location.";
			} else if (level == 3){
				return "METEOR++\n" + MeteorSpawn.Instance.manaCost + " mana\n\nCall down three meteors at your location.";
				} else {
				return "METEOR\n" + MeteorSpawn.Instance.manaCost + " mana\n\nCall down a meteor at your location.";
			
			}
		
		} else if(name == "ignite"){
			if(level == 2){
				return "IGNITE+\n" + Ignite.Instance.manaCost + " mana\n\nScorch the ground around you, damaging all nearby enemies.";
			} else if (level == 3){
				return "IGNITE++\n" + Ignite.Instance.manaCost + " mana\n\nScorch the ground around you, damaging all nearby enemies.";
				} else {
				return "IGNITE\n" + Ignite.Instance.manaCost + " mana\n\nScorch the ground around you, damaging all nearby enemies.";
			
			}
		
		} else if(name == "sprint"){
			if(level == 2){
				return "SPRINT+\n" + Sprint.Instance.manaCost + " mana\n\nMove 150% faster for two seconds.";
			} else if (level == 3){
				return "SPRINT++\n" + Sprint.Instance.manaCost + " mana\n\nMove 200% faster for two seconds.";
				} else {
				return "SPRINT\n" + Sprint.Instance.manaCost + " mana\n\nMove 100% faster for two seconds.";
			
			}
		} else if(name == "firebreath"){
			if(level == 2){
				// Firebreath's cost is written into the text as 30 mana per second and is not read
				// from any component.
				return "FIREBREATH+\n30 mana/sec\n\nBreathe fire on your enemies, with an added 50% critical chance. \n\nHold Right mouse button to cast Firebreath.";
			} else if (level == 3){
				return "FIREBREATH++\n30 mana/sec\n\nBreathe fire on your enemies, with a 100% critical chance.\n\nHold Right mouse button to cast Firebreath.";
				} else {
				return "FIREBREATH\n30 mana/sec\n\nBreathe fire on your enemies.\n\nHold Right mouse button to cast Firebreath.";
			
			}
		} else if(name == "tornado"){
			if(level == 2){
				return "TORNADO+\n" + tornadoSpawn.Instance.manaCost + " mana\n\nLaunch a randomly moving fire tornado.\n\nTornado limit: 2";
			} else if (level == 3){
				return "TORNADO++\n" + tornadoSpawn.Instance.manaCost + " mana\n\nLaunch a randomly moving fire tornado. \n\nTornado limit: 3";
				} else {
				return "TORNADO\n" + tornadoSpawn.Instance.manaCost + " mana\n\nLaunch a randomly moving fire tornado. \n\nTornado limit: 1";
			
			}
		} else if(name == "pillar"){
			if(level == 2){
				return "PILLAR+\n" + pillarSpawn.Instance.manaCost + " mana\n\nSummon a pillar that lasts " + pillarSpawn.Instance.lifetime + " seconds and attacks your enemies.";
			} else if (level == 3){
				return "PILLAR++\n" + pillarSpawn.Instance.manaCost + " mana\n\nSummon a pillar that lasts " + pillarSpawn.Instance.lifetime + " seconds and attacks your enemies.";
				} else {
				return "PILLAR\n" + pillarSpawn.Instance.manaCost + " mana\n\nSummon a pillar that lasts " + pillarSpawn.Instance.lifetime + " seconds and attacks your enemies.";
			
			}
		} else if(name == "plasma"){
			// Plasma and Meltdown match only levels 1 to 3; any other level falls through to the
			// empty string at the end.
			if(level == 1){
				return "PLASMA\n" + plasmaballSpawn.Instance.manaCost + " mana\n\nShoot an unstable sphere of plasma that passes through enemies. \n\nHold and release Left mouse button to cast Plasma.";
			} else if (level == 2){
				return "PLASMA+\n" + plasmaballSpawn.Instance.manaCost + " mana\n\nShoot an unstable sphere of plasma that passes through enemies. \n\nHold and release Left mouse button to cast Plasma.";
				} else if (level == 3){
				return "PLASMA++\n" + plasmaballSpawn.Instance.manaCost + " mana\n\nShoot an unstable sphere of plasma that passes through enemies. \n\nHold and release Left mouse button to cast Plasma.";
			}
		} else if(name == "meltdown"){
			if(level == 1){
				return "MELTDOWN\n" + meltdownSpell.Instance.manaCost + " mana\n\n +25% crit chance, +1 crit multiplier and double damage. \n\n1 minute cooldown.";
			} else if (level == 2){
				return "MELTDOWN+\n" + meltdownSpell.Instance.manaCost + " mana\n\n +50% crit chance, +2 crit multiplier and triple damage. \n\n1 minute cooldown.";
				} else if (level == 3){
				return "MELTDOWN++\n" + meltdownSpell.Instance.manaCost + " mana\n\n +100% crit chance, +3 crit multiplier and quad damage. \n\n1 minute cooldown.";
			}
		} else if(name == "generalPerkA"){
			// Each perk pair, A/B and C/D, shares one unlock level, and the test uses <, so
			// reaching the level exactly unlocks the text.
			if (PlayerPref.Instance.level < 10){
				return "UNLOCK\nat level 10";			
			} else {
				return "INFERNO SWORD\n\nChance to activate on kill and deal double damage for 5 seconds.";			
			}
		} else if(name == "generalPerkB"){
			if (PlayerPref.Instance.level < 10){
				return "UNLOCK\nat level 10";			
			} else {
				return "POWER HAMMER\n\nChance to activate on kill and cause all spells to cost 0 mana for 5 seconds.";			
			}
		} else if(name == "generalPerkC"){
			if (PlayerPref.Instance.level < 20){
				return "UNLOCK\nat level 20";			
			} else {
				return "LIGHT ARMOR\n\nIncreases move speed and gives a chance to completely avoid enemy attacks.";			
			}
		} else if(name == "generalPerkD"){
			if (PlayerPref.Instance.level < 20){
				return "UNLOCK\nat level 20";			
			} else {
				return "HEAVY ARMOR\n\nGrants health regeneration and reduces all damage taken.";			
			}
		} else if(name == "fireboltPerkA"){
			if (PlayerPref.Instance.level < 11){
				return "UNLOCK\nat level 11";			
			} else {
				return "LEAPLIGHT\n\nFirebolt bounces to a random enemy anywhere in the arena for a short time.";			
			}
		} else if(name == "fireboltPerkB"){
			if (PlayerPref.Instance.level < 11){
				return "UNLOCK\nat level 11";			
			} else {
				return "TRIPLICATE\n\nYou fire three Firebolts at once.";			
			}
		} else if(name == "fireboltPerkC"){
			if (PlayerPref.Instance.level < 21){
				return "UNLOCK\nat level 21";			
			} else {
				return "PENTABOLT\n\nFirebolt has a chance to deal 5 times normal damage.";			
			}
		} else if(name == "fireboltPerkD"){
			if (PlayerPref.Instance.level < 21){
				return "UNLOCK\nat level 21";			
			} else {
				return "CANNONBALL\n\nFirebolt has a chance to cause and explosion on impact, damaging enemies around it.";			
			}
		} else if(name == "ignitePerkA"){
			if (PlayerPref.Instance.level < 12){
				return "UNLOCK\nat level 12";			
			} else {
				return "BLUE SCREEN\n\nEnemis killed by Ignite cause nearby enemies to be stunned for 2 seconds.";			
			}
		} else if(name == "ignitePerkB"){
			if (PlayerPref.Instance.level < 12){
				return "UNLOCK\nat level 12";			
			} else {
				return "MEMORY LEAK\n\nEnemis killed by Ignite have a much greater chance of spawning a Health powerup.";			
			}
		} else if(name == "ignitePerkC"){
			if (PlayerPref.Instance.level < 20){
				return "UNLOCK\nat level 20";			
			} else {
				return "HEAT ENGINE\n\nIgnite causes three explosions, each one more powerful than the last.";			
			}
		} else if(name == "ignitePerkD"){
			if (PlayerPref.Instance.level < 20){
				return "UNLOCK\nat level 20";			
			} else {
				return "THERMO NUCLEAR\n\nIgnite becomes a static time-bomb that explodes 3 seconds later, dealing massive damage.";			
			}
		} else if(name == "meteorPerkA"){
			if (PlayerPref.Instance.level < 13){
				return "UNLOCK\nat level 13";			
			} else {
				return "ORBITAL BOMBARDMENT\n\nAll Meteors will hit at the same time.";			
			}
		} else if(name == "meteorPerkB"){
			if (PlayerPref.Instance.level < 13){
				return "UNLOCK\nat level 13";			
			} else {
				return "HIGHWAY TO HELL\n\nMeteors will fall in a straight line in front of you.";			
			}
		} else if(name == "meteorPerkC"){
			if (PlayerPref.Instance.level < 21){
				return "UNLOCK\nat level 21";			
			} else {
				return "AFTERBURN\n\nMeteors leave a zone that continues to burn and deal damage to enemies.";			
			}
		} else if(name == "meteorPerkD"){
			if (PlayerPref.Instance.level < 21){
				return "UNLOCK\nat level 21";			
			} else {
				return "BLASTING IN PROGRESS\n\nIncreases the range of Meteor's explosion.";			
			}
		} else if(name == "sprintPerkA"){
			if (PlayerPref.Instance.level < 14){
				return "UNLOCK\nat level 14";			
			} else {
				return "RUSH\n\nSprint leaves a trail of fire behind you, damaging enemies.";			
			}
		} else if(name == "sprintPerkB"){
			if (PlayerPref.Instance.level < 14){
				return "UNLOCK\nat level 14";			
			} else {
				return "HEATSEEKERS\n\nWhile sprinting you launch projectiles that explode and seek out enemies.";			
			}
		} else if(name == "sprintPerkC"){
			if (PlayerPref.Instance.level < 22){
				return "UNLOCK\nat level 22";			
			} else {
				return "BISMUTH\n\nIf you didn't stop while Sprint was active, a molten rock will burst from you, stunning enemies and leaving a trail of fire underneath.";			
			}
		} else if(name == "sprintPerkD"){
			if (PlayerPref.Instance.level < 22){
				return "UNLOCK\nat level 22";			
			} else {
				return "DRILL POWER\n\nIf you didn't stop while Sprint was active, an incandescent drill will burst from you, dealing high damage to enemies.";			
			}
		} else if(name == "firebreathPerkA"){
			if (PlayerPref.Instance.level < 15){
				return "UNLOCK\nat level 15";			
			} else {
				return "CHAIN PAIN\n\nEnemies killed by Firebreath explode and deal damage to others around them.";			
			}
		} else if(name == "firebreathPerkB"){
			if (PlayerPref.Instance.level < 15){
				return "UNLOCK\nat level 15";			
			} else {
				return "UPROAR\n\nThe longer you cast Firebreath, the more damage it deals.";			
			}
		} else if(name == "firebreathPerkC"){
			if (PlayerPref.Instance.level < 23){
				return "UNLOCK\nat level 23";			
			} else {
				return "SNAPPY COMEBACK\n\nIf an enemy hits you while Firebreath is an active skill, you have a chance to cause a small explosion around you.";			
			}
		} else if(name == "firebreathPerkD"){
			if (PlayerPref.Instance.level < 23){
				return "UNLOCK\nat level 23";			
			} else {
				return "INTOLERANCE\n\nIf you drop under 50% health while Firebreath is an active skill, you cause a big explosion.";			
			}
		} else if(name == "plasmaPerkA"){
			if (PlayerPref.Instance.level < 16){
				return "UNLOCK\nat level 16";			
			} else {
				return "ERUPTION\n\nPlasma now erupts with small chunks of magma around it.";			
			}
		} else if(name == "plasmaPerkB"){
			if (PlayerPref.Instance.level < 16){
				return "UNLOCK\nat level 16";			
			} else {
				return "SPIKE\n\nPlasma is now smaller, faster and more damaging. Also reduces cast time.";			
			}
		} else if(name == "plasmaPerkC"){
			if (PlayerPref.Instance.level < 24){
				return "UNLOCK\nat level 24";			
			} else {
				return "LOW-PRESSURE DISCHARGE\n\nPlasma explodes at the end of its lifetime.";			
			}
		} else if(name == "plasmaPerkD"){
			if (PlayerPref.Instance.level < 24){
				return "UNLOCK\nat level 24";			
			} else {
				return "PYROMAGNETIC\n\nAttribute the end of its lifetime, Plasma will return to you dealing damage to enemies in its path.";			
			}
		} else if(name == "tornadoPerkA"){
			if (PlayerPref.Instance.level < 17){
				return "UNLOCK\nat level 17";			
			} else {
				return "SUSTENANCE\n\nEvery kill scored by a Tornado adds a second to its lifetime.";			
			}
		} else if(name == "tornadoPerkB"){
			if (PlayerPref.Instance.level < 17){
				return "UNLOCK\nat level 17";			
			} else {
				return "WILD FIRE\n\nEvery kill scored by a Tornado increases its range and size.";			
			}
		} else if(name == "tornadoPerkC"){
			if (PlayerPref.Instance.level < 25){
				return "UNLOCK\nat level 25";			
			} else {
				return "HURRICANES\n\nFast hurricanes that explode on impact spawn in random directions from all Tornadoes.";			
			}
		} else if(name == "tornadoPerkD"){
			if (PlayerPref.Instance.level < 25){
				return "UNLOCK\nat level 25";			
			} else {
				return "TYPHOONS\n\nSlow moving typhoons that deal damage around them spawn in random directions from all Tornadoes.";			
			}
		} else if(name == "pillarPerkA"){
			if (PlayerPref.Instance.level < 18){
				return "UNLOCK\nat level 18";			
			} else {
				return "FOCUS FIRE\n\nThe Pillar now shoots a single, more powerful projectile.";			
			}
		} else if(name == "pillarPerkB"){
			if (PlayerPref.Instance.level < 18){
				return "UNLOCK\nat level 18";			
			} else {
				return "CROWD CONTROL\n\nThe Pillar now shoots four normal projectiles.";			
			}
		} else if(name == "pillarPerkC"){
			if (PlayerPref.Instance.level < 26){
				return "UNLOCK\nat level 26";			
			} else {
				return "ACCORD\n\nStanding near the pillar doubles its rate of fire.";			
			}
		} else if(name == "pillarPerkD"){
			if (PlayerPref.Instance.level < 26){
				return "UNLOCK\nat level 26";			
			} else {
				return "STUPEFY\n\nEvery kill you score will stun all enemies near the Pillar.";			
			}
		} else if(name == "meltdownPerkA"){
			if (PlayerPref.Instance.level < 19){
				return "UNLOCK\nat level 19";			
			} else {
				return "METEOR SHOWER\n\nA shower of meteors will hit the arena while Meltdown is active .";			
			}
		} else if(name == "meltdownPerkB"){
			if (PlayerPref.Instance.level < 19){
				return "UNLOCK\nat level 19";			
			} else {
				return "DEATH RAYS\n\nTwo deathrays will randomly move through the arena, dealing massive damage.";			
			}
		} else if(name == "meltdownPerkC"){
			if (PlayerPref.Instance.level < 27){
				return "UNLOCK\nat level 27";			
			} else {
				return "DIAMONS SKIN\n\nYou are Invulnerable while Meltdown is active.";			
			}
		} else if(name == "meltdownPerkD"){
			if (PlayerPref.Instance.level < 27){
				return "UNLOCK\nat level 27";			
			} else {
				return "END OF DAYS\n\nReduces Meltdown's cooldown to 30 seconds.";			
			}
		} 
		
		// Reached for an unrecognised key, or for Plasma and Meltdown at a level outside 1 to 3;
		// the caller then gets an empty tooltip.
		return string.Empty;
	}
	
	/// <summary>
	/// Sets the anchor positions for the XP and credit text. The XP text starts at an x equal to
	/// the XP bar's length, at Screen.height - 10, so a 768-pixel-high screen puts its top at 758;
	/// the credit text sits at a fixed (110, 50).
	/// </summary>
	void ManageScrollingText()
	{
		XPtextLeft = XPBarLength;
		XPtextTop = Screen.height - 10;
		CreditTextTop = 50;
		CreditTextLeft = 110;	

	}
	
	/// <summary>
	/// Handles a spell clicked in the spellbook; only "Ignite" is handled, and any other name does
	/// nothing. For an unlocked spell, the click toggles whether it is chosen: choosing needs
	/// canAddSkills, while removing is always allowed. For a locked spell, the click only buys it,
	/// so a second call is needed to choose it.
	/// </summary>
	public void UnlockSpell(string spellName){
		if(spellName == "Ignite"){
			if(!PlayerPref.Instance.igniteLocked){
				if(!igniteChosen && canAddSkills){
					// The texture, chosen flag, counter and name are added together here and
					// removed together below. This keeps spellButtonTexturesList and ChosenSpells
					// in step for this spell, and the order of ChosenSpells sets the number
					// Keybinds shows.
					spellButtonTexturesList.Add(igniteButtonTexture);
					igniteChosen = true;
					curChosenSkills ++;
					ChosenSpells.Add("Ignite");
				} else if (igniteChosen){
					spellButtonTexturesList.Remove(igniteButtonTexture);
					igniteChosen = false;
					curChosenSkills --;
					ChosenSpells.Remove("Ignite");
				}
			} else {
				// Buying needs credits at least equal to the price: with 100 credits and a price
				// of 100 the purchase goes through and leaves 0; with 99 credits nothing changes.
				if(PlayerPref.Instance.credits >= PlayerPref.Instance.ignitePrice){
					PlayerPref.Instance.credits -= PlayerPref.Instance.ignitePrice;
					PlayerPref.Instance.igniteLocked = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Coroutine for the end of a run: it waits three seconds, then shows the game-over screen and
	/// freezes scaled time.
	/// </summary>
	public IEnumerator StopTime()
	{
		// WaitForSeconds counts scaled time, so if timeScale is already 0 when this starts, the
		// wait never finishes.
		yield return new WaitForSeconds(3);
		Instance.gameOverScreen = true;
		// With timeScale at 0, Time.deltaTime is 0 and scaled waits stall until something sets
		// timeScale again.
		Time.timeScale = 0;
	}
}
