/*
 * Checks each spell and rune in the arena: the tab spellbook, mana costs, damage, durations, and
 * the runes that change them. Choose opens the book, clicks the spells' textures, closes the book
 * and faces the player along +z. Foe parks an Agressor with 1000 health at (0, 1, z) on that line,
 * and Lost reads how much of its health is gone. Damage figures on the spell classes are negative,
 * so expected losses are written as minus them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SpellTests {

	/// <summary>
	/// Plasma, pillar and meltdown start locked in a new game, and these lines open them.
	/// </summary>
	const string Unlock = "set PlayerPref(Clone) PlayerPref.plasmaLocked false\nset PlayerPref(Clone) PlayerPref.pillarLocked false\nset PlayerPref(Clone) PlayerPref.meltdownLocked false\n";
	/// <summary>
	/// Crit chance 0 keeps base hits exact, and full mana pays for any cast.
	/// </summary>
	const string Mana = "set PlayerPref(Clone) PlayerPref.baseCritChance 0\nset PlayerPref(Clone) PlayerPref.curMana 100\n";

	static string Click (params string[] spells) {
		// Each spell is clicked by the text of its drawn texture: the spell name plus
		// ButtonTexture.
		return string.Concat(spells.Select(s => "click " + s + "ButtonTexture\n"));
	}

	static string Choose (params string[] spells) {
		// Yaw 0 is set after the book closes, so casts go toward the Foe on the z axis.
		return "press tab\n" + Click(spells) + "press tab\nset Player Transform.eulerAngles 0,0,0\n";
	}

	static string Foe (int z) {
		// The 1.2 s wait lets the first wave spawn before its Agressor is moved and given 1000
		// health. Mana comes after the wait, so each cast is measured from 100.
		return "wait 1.2\nset Agressor(Clone) Transform.position 0,1," + z + "\nset Agressor(Clone) EnemyAgressor.maxHealth 1000\nset Agressor(Clone) EnemyAgressor.curHealth 1000\n" + Mana;
	}

	static string Set (string field, object value) {
		return "set PlayerPref(Clone) PlayerPref." + field + " " + value + "\n";
	}

	static float Lost () {
		return 1000 - GameObject.Find("Agressor(Clone)").GetComponent<EnemyAgressor>().curHealth;
	}

	[Fact]
	public void TabSpellbookChoosesUpToFourUnlockedSpellsAndBindsThemToKeys () {
		// Five spells are clicked, but tornado is not taken, and clicking ignite again drops it,
		// leaving meteor, sprint and firebreath. Key 1 then casts meteor for 50. No enemy exists
		// at the end even though the book stayed open for 2 s, longer than the first wave takes
		// elsewhere.
		string output = Play.Run(1, "press tab\nwait 2\n" + Click("ignite", "meteor", "sprint", "firebreath", "tornado") + "click lockPicture\n" + Click("ignite")
			+ "wait 0.1\nscreen\npress tab\n" + Mana + "press 1");
		UI ui = UI.Instance;
		Vector3 meteor = Camera.main.WorldToScreenPoint(ui.meteor_3D_Button_Location.position);
		// The meteor button's centre must match its 3D anchor's screen point, with y flipped
		// because GUI y counts down from the top.
		Assert.Equal(meteor.x, ui.meteorButton.center.x, 2);
		Assert.Equal(Screen.height - meteor.y, ui.meteorButton.center.y, 2);
		Assert.Contains("DrawTexture \"lockPicture\"", output);
		Assert.Contains("Box \"IGNITE\\n20 mana", output);
		Assert.True(ui.igniteButtonWidth > 100);
		Assert.Equal(new[] { "Meteor", "Sprint", "Firebreath\n(RMB)" }, ui.ChosenSpells);
		Assert.Equal(50, PlayerPref.Instance.curMana);
		Assert.Null(GameObject.FindWithTag("Enemy"));
		Assert.False(ui.skillPause || ui.slice1.renderer.enabled);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TooltipsShowEachSpellsOwnRank () {
		string output = Play.Run(1, Unlock + Set("firebreathLevel", 2) + Set("plasmaLevel", 3) + Set("tornadoLevel", 2)
			+ "press tab\n" + Click("firebreath") + "screen\n" + Click("plasma") + "screen\n" + Click("tornado") + "screen\n" + Click("sprint") + "screen");
		// Each rank above the first adds a plus to the name: level 2 gives one plus, level 3 gives
		// two, and unranked sprint has none.
		Assert.Contains("FIREBREATH+\\n30 mana/sec", output);
		Assert.Contains("PLASMA++\\n50 mana", output);
		Assert.Contains("TORNADO+\\n33 mana", output);
		Assert.Contains("SPRINT\\n30 mana", output);
	}

	[Fact]
	public void IgniteBurnsNearbyEnemiesForFiveSeconds () {
		// Ignite costs 20 of 100. Over the run the burn must take between 40 and 60 ticks of its
		// damage, and it ends with ignitePentaPlane(Clone) gone.
		string output = Play.Run(1, Choose("ignite") + Foe(10) + "press 1\nwait 1\nscene\nwait 4.5");
		Assert.Contains("igniteFirebolt(Clone)", output);
		Assert.Equal(80, PlayerPref.Instance.curMana);
		Assert.InRange(Lost(), 40 * -Ignite.Instance.damage, 60 * -Ignite.Instance.damage);
		Assert.False(Ignite.Instance.igniteOn);
		Assert.Null(GameObject.Find("ignitePentaPlane(Clone)"));
	}

	[Fact]
	public void MeteorFallsOnThePlayerAndHitsEnemiesWithinTen () {
		// Meteor costs 50 and lands at x 0, z 0 over the player. The Foe 8 units away, inside the
		// blast radius of 10, loses either the base damage or the crit.
		Play.Run(1, Choose("meteor") + Foe(8) + "press 1\nwait 2");
		Assert.Equal(50, PlayerPref.Instance.curMana);
		Assert.Contains(Lost(), new float[] { -MeteorSpawn.Instance.damage, -MeteorSpawn.Instance.damage * PlayerPref.Instance.critMultiplier });
		Vector3 meteor = GameObject.Find("meteor(Clone)").transform.position;
		Assert.Equal(new Vector3(0, 0, 0), new Vector3(meteor.x, 0, meteor.z));
		Assert.Equal(10, breakableMeteor.Instance.blastRadius);
	}

	[Fact]
	public void MeteorImpactHitsBufferAndHelidroneOnceAndFallsCleanlyOnPowerCores () {
		// In scene 3 the player stands at (21, 1, 2). The buffer dies for 10 XP and one kill, and
		// the helidrone keeps 130 health. A power-core challenge with seed 34 then checks that a
		// meteor at (21, 1, 17) leaves 3 of the 4 cores.
		Play.Run(3, "wait 1.5\n" + Choose("meteor") + Mana + "set Player Transform.localPosition (21,1,2)\npress 1\nwait 2.5");
		Assert.Null(GameObject.Find("enemyBuffer"));
		Assert.Equal(new object[] { 10, 1 }, new object[] { PlayerPref.Instance.curXP, UI.Instance.killCount });
		Assert.Equal(130, GameObject.Find("EnemyHelidrone").GetComponent<EnemyHelidrone>().curHealth);
		Play.Run(1, "set ArenaMaster ArenaMaster.wave 5\nset ArenaMaster ArenaMaster.canSpawn true\nwait 0.5\n" + Choose("meteor") + Mana + "set Player Transform.position (21,1,17)\npress 1\nwait 2.5", 34);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Count(e => e.name == "powerCore(Clone)"));
	}

	[Theory]
	[InlineData(1, 50)]
	[InlineData(2, 62)]
	[InlineData(3, 75)]
	public void SprintSpeedsUpForTwoSeconds (int rank, float speed) {
		// Sprint costs 30. The z reached after holding w for 1 s shows the speed: 50, 62 or 75 by
		// rank, within 5%. Afterwards, forward speed is back to moveSpeed.
		Play.Run(1, Choose("sprint") + Mana + Set("sprintLevel", rank) + "press 1\nhold w 1\nwait 1.1");
		Assert.Equal(70, PlayerPref.Instance.curMana);
		Assert.InRange(Player.Instance.transform.position.z, speed * 0.95f, speed * 1.05f);
		Assert.Equal(PlayerPref.Instance.moveSpeed, TP_Motor.Instance.ForwardSpeed);
		Assert.False(Player.Instance.isSprinting);
	}

	[Fact]
	public void FirebreathBurnsWhileTheRightMouseIsHeld () {
		// The last word is the time, so this holds the key named mouse 1 for 1 s. Between 58 and
		// 62 mana must be left, and 8 to 11 ticks of damage dealt.
		Play.Run(1, Choose("firebreath") + Foe(5) + "hold mouse 1 1\nwait 1");
		Assert.InRange(PlayerPref.Instance.curMana, 58, 62);
		Assert.InRange(Lost(), 8 * -Firebreath.Instance.damage, 11 * -Firebreath.Instance.damage);
		Assert.False(Firebreath.Instance.castingFireBreath);
	}

	[Fact]
	public void FirebreathStopsWithoutMana () {
		Play.Run(1, Choose("firebreath") + Foe(5) + Set("curMana", 10) + "hold mouse 1 1");
		Assert.InRange(Lost(), 1, 4 * -Firebreath.Instance.damage);
	}

	[Fact]
	public void ChargedPlasmaPassesThroughEnemies () {
		// The boomer is parked at z 20 behind the Agressor at z 10. Holding for 1.1 s charges a
		// plasma ball costing 50, and both enemies lose exactly PlasmaDamageData[0].
		Play.Run(1, Unlock + Choose("plasma") + Foe(10) + "set boomer(Clone) Transform.position 0,1,20\nset boomer(Clone) enemyBoomer.maxHealth 1000\nset boomer(Clone) enemyBoomer.curHealth 1000\nhold mouse 0 1.1\nwait 1");
		Assert.Equal(50, PlayerPref.Instance.curMana);
		Assert.Equal(-Player.Instance.PlasmaDamageData[0], Lost());
		Assert.Equal(1000 + Player.Instance.PlasmaDamageData[0], GameObject.Find("boomer(Clone)").GetComponent<enemyBoomer>().curHealth);
	}

	[Fact]
	public void ShortClickWithPlasmaChosenFiresAFireboltForFree () {
		// Released after 0.5 s, before a charge, the click fires a plain firebolt and spends no
		// mana.
		string output = Play.Run(1, Unlock + Choose("plasma") + Mana + "hold mouse 0 0.5\nscene");
		Assert.Equal(100, PlayerPref.Instance.curMana);
		Assert.Contains("Firebolt(Clone)", output);
		Assert.DoesNotContain("plasmaBall(Clone)", output);
	}

	[Fact]
	public void TornadoWandersHurtsAndGoes () {
		// Two presses still cast one tornado, for 33 mana. Its lifetime reads 8.9 about a second
		// in, and after 13.1 s more the tornado and its present flag are gone.
		string output = Play.Run(1, Choose("tornado") + Foe(10) + "press 1\npress 1\nwait 1\ninspect tornado1(Clone)\nwait 13.1");
		Assert.Equal(67, PlayerPref.Instance.curMana);
		Assert.Contains("lifetime = 8.9", output);
		Assert.True(Lost() >= 4 * -tornadoSpawn.Instance.damage);
		Assert.Null(GameObject.Find("tornado1(Clone)"));
		Assert.False(tornadoSpawn.Instance.tornado1Present);
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void TornadoRankLimitsHowManyWander (int rank) {
		// Four presses cast only as many tornadoes as the rank, at 33 mana each. Lines starting
		// with tornado count the top-level ones.
		string output = Play.Run(1, Choose("tornado") + Mana + Set("tornadoLevel", rank) + "press 1\npress 1\npress 1\npress 1\nscene");
		Assert.Equal(rank, output.Split('\n').Count(l => l.StartsWith("tornado")));
		Assert.Equal(100 - 33 * rank, PlayerPref.Instance.curMana);
	}

	[Fact]
	public void PillarRisesAndFiresRiftsForItsLifetime () {
		// The pillar costs 10 and rises at the origin. With the Foe 30 away it fires rifts, and
		// 11.7 s after the cast it is gone.
		string output = Play.Run(1, Unlock + Choose("pillar") + Foe(30) + "press 1\nwait 2.2\nscene\nwait 9.5");
		Assert.Equal(90, PlayerPref.Instance.curMana);
		Assert.Contains("pillar(Clone) [Untagged] (0.0, 0.2, 0.0)", output);
		Assert.Contains("Rift(Clone)", output);
		Assert.True(Lost() > 0);
		Assert.Null(GameObject.Find("pillar(Clone)"));
		Assert.False(pillarSpawn.Instance.pillarPresent);
	}

	[Fact]
	public void PillarHoldsFireWithoutAnEnemyWithinForty () {
		// A Foe 50 away is beyond 40, so 2.5 s pass with no rift.
		string output = Play.Run(1, Unlock + Choose("pillar") + Foe(50) + "press 1\nwait 2.5\nscene");
		Assert.Contains("pillar(Clone)", output);
		Assert.DoesNotContain("Rift(Clone)", output);
	}

	[Fact]
	public void MeltdownTurnsTheArenaRedAndBoostsForTenSeconds () {
		string cast = Unlock + Choose("meltdown") + Mana + "press 1\n";
		// Half a second in, the light is red, meltdown music plays, and stats rise to base damage
		// 10, crit chance 25 and multiplier 3. A replay 12 s in sees them back at 5, 0 and 2, with
		// about 48 s of cooldown left.
		Play.Run(1, cast + "wait 0.5");
		PlayerPref stats = PlayerPref.Instance;
		Assert.Equal(Color.red, arenaanimation.Instance.arenaLight.color);
		Assert.True(arenaanimation.Instance.meltdown["meltdownAnimation"].enabled);
		Assert.Equal("meltdownMusic", audioClass.Instance.music.clip.name);
		Assert.Equal(new object[] { 10f, 25, 3 }, new object[] { stats.baseDamage, stats.critChance, stats.critMultiplier });
		Play.Run(1, cast + "wait 12");
		stats = PlayerPref.Instance;
		Assert.Equal(Color.white, arenaanimation.Instance.arenaLight.color);
		Assert.Equal("combatMusic", audioClass.Instance.music.clip.name);
		Assert.Equal(new object[] { 5f, 0, 2 }, new object[] { stats.baseDamage, stats.critChance, stats.critMultiplier });
		Assert.False(meltdownSpell.Instance.canUse);
		Assert.InRange(meltdownSpell.Instance.secondsToUse, 47, 49);
	}

	[Fact]
	public void MeltdownStaysChosenAndUnusableDuringItsCooldown () {
		// Pressing 1 during the cooldown does nothing, and clicking meltdown in the book does not
		// drop it.
		Play.Run(1, Unlock + Choose("meltdown") + Mana + "press 1\nwait 11\npress 1\npress tab\n" + Click("meltdown") + "press tab");
		Assert.Equal(new[] { "Meltdown" }, UI.Instance.ChosenSpells);
		Assert.False(meltdownSpell.Instance.meltdownActive);
	}

	[Fact]
	public void MeltdownDeselectedWhileItLastsPlaysTheArenaBack () {
		// The 35 s duration is set on the Player's meltdownSpell. Deselecting at 31 s must leave
		// the animation time between 0.5 and 1.5 a second later.
		Play.Run(1, Set("meltdownPerkD", 1) + Unlock + Choose("meltdown") + Mana + "set Player meltdownSpell.meltdownDuration 35\npress 1\nwait 31\npress tab\n" + Click("meltdown") + "press tab\nwait 1");
		Assert.Empty(UI.Instance.ChosenSpells);
		Assert.InRange(arenaanimation.Instance.meltdown["meltdownAnimation"].time, 0.5f, 1.5f);
	}

	[Fact]
	public void SpellKeyWithTooLittleManaCastsNothing () {
		// With 10 mana, below ignite's 20, the key casts nothing and mana stays at 10.
		Play.Run(1, Choose("ignite") + Set("curMana", 10) + "press 1\nwait 0.5");
		Assert.Equal(10, PlayerPref.Instance.curMana);
		Assert.False(Ignite.Instance.igniteOn);
		Assert.Null(GameObject.Find("ignitePentaPlane(Clone)"));
	}

	[Fact]
	public void RunesTabOpensAtLevelTenAndPairsAreExclusive () {
		// Below level 10 the Runes tab shows no General runes.
		Assert.DoesNotContain("General", Play.Run(1, Set("level", 9) + "press tab\nclick Runes\nscreen"));
		// Clicking rune1 then rune2, and rune3 then rune4, leaves only B and D, so each pair
		// excludes its partner.
		Play.Run(1, Set("level", 20) + "press tab\nclick Runes\nclick rune1\nclick rune2\nclick rune3\nclick rune4\npress tab");
		PlayerPref stats = PlayerPref.Instance;
		Assert.Equal(new[] { 0, 1, 0, 1 }, new[] { stats.generalPerkA, stats.generalPerkB, stats.generalPerkC, stats.generalPerkD });
		Assert.True(GameObject.Find("hammer").renderer.enabled && GameObject.Find("heavyHelm").renderer.enabled);
		Assert.False(GameObject.Find("Broadsword").renderer.enabled || GameObject.Find("Helm1").renderer.enabled);
	}

	[Fact]
	public void LightArmourShowsItsPiecesAndSpeedsUp () {
		// Light armour raises forward speed to 35, so 1 s of w covers 34 to 36 units from (0, 1,
		// 0).
		Play.Run(1, Set("level", 20) + "press tab\nclick Runes\nclick rune3\npress tab\nhold w 1");
		Assert.True(GameObject.Find("Helm1").renderer.enabled);
		Assert.Equal(35, TP_Motor.Instance.ForwardSpeed);
		Assert.InRange(Vector3.Distance(Player.Instance.transform.position, new Vector3(0, 1, 0)), 34, 36);
	}

	[Fact]
	public void HeavyArmourTakesAFifthOffEachHit () {
		// One Agressor hit from 5 units away must leave 98 to 98.2 health.
		Play.Run(1, Set("level", 20) + "press tab\nclick Runes\nclick rune4\npress tab\nwait 1.2\nset Agressor(Clone) Transform.position 0,1,5\nwait 0.1");
		Assert.Equal(1, PlayerPref.Instance.agressorHit);
		Assert.InRange(PlayerPref.Instance.curHealth, 98, 98.2f);
	}

	[Fact]
	public void SwordMayActivateOnAKillForFiveSeconds () {
		// The kill is made by setting the Agressor's health to 0, and chanceToActivateSword 100
		// makes the rune fire. The inspect 0.1 s later shows swordDamage 10 added to the base of
		// 5, giving 15, and after 5 s the sword damage is back to 0.
		string kill = Set("level", 10) + "press tab\nclick Runes\nclick rune1\npress tab\n" + Set("chanceToActivateSword", 100) + "wait 1.2\nset Agressor(Clone) EnemyAgressor.curHealth 0\nwait 0.1\ninspect PlayerPref(Clone)\nwait 5";
		string output = Play.Run(1, kill);
		Assert.Contains("swordDamage = 10", output);
		Assert.Contains("baseDamage = 15", output);
		Assert.Equal(0, PlayerPref.Instance.swordDamage);
		Assert.True(Player.Instance.swordOff);
	}

	[Fact]
	public void HammerMakesSpellsFreeForFiveSeconds () {
		// The hammer rune is taken here, and chanceToActivateSword drives it too. A kill, then an
		// ignite cast within the 5 s, leaves mana at 100. The hammer shows its active material and
		// a scrolled uvOffset, which is back to zero afterwards.
		string kill = Set("level", 10) + "press tab\nclick Runes\nclick rune2\nclick Spells\n" + Click("ignite") + "press tab\n" + Set("chanceToActivateSword", 100) + Foe(60) + "set Agressor(Clone) EnemyAgressor.curHealth 0\nwait 0.1\npress 1\nwait 0.5\ninspect PlayerPref(Clone)\ninspect hammer\nwait 5";
		string output = Play.Run(1, kill);
		Assert.Contains("curMana = 100", output);
		Assert.Contains("material = activeHammerMaterial", output);
		Assert.Contains("uvOffset = (0.6, 0.0)", output);
		Assert.True(Player.Instance.hammerOff);
		Assert.Equal(Vector2.zero, hammerMatScroll.Instance.uvOffset);
	}

	[Theory]
	[InlineData("rune1", "rune2")]
	[InlineData("rune2", "rune1")]
	[InlineData("rune2", "rune2b")]
	public void WeaponRuneClickedWhileAWeaponIsActiveEndsIt (string rune, string then) {
		// After a kill starts the weapon, clicking another rune or the same one in the book ends
		// it: both off flags are true and sword damage is 0.
		Play.Run(1, Set("level", 10) + "press tab\nclick Runes\nclick " + rune + "\npress tab\n" + Set("chanceToActivateSword", 100)
			+ "wait 1.2\nset Agressor(Clone) EnemyAgressor.curHealth 0\nwait 0.1\npress tab\nclick " + then + "\npress tab");
		Assert.True(Player.Instance.swordOff && Player.Instance.hammerOff);
		Assert.Equal(0, PlayerPref.Instance.swordDamage);
	}

	[Fact]
	public void HeatEngineRuneBlastsThreeTimes () {
		// With ignitePerkC, a 1 s burn lists three smallBoom lines, and the Foe loses exactly
		// three times their damage.
		string output = Play.Run(1, Set("ignitePerkC", 1) + Choose("ignite") + Foe(10) + "press 1\nwait 1\nscene");
		Assert.Equal(3, output.Split('\n').Count(l => l.StartsWith("smallBoom(Clone)")));
		Assert.Equal(3 * -Ignite.Instance.igniteSmallBoomDamageData[0], Lost());
		Assert.Null(GameObject.Find("ignitePentaPlane(Clone)"));
	}

	[Fact]
	public void BlueScreenRuneStunsABoomerNearAnIgniteKillForThreeSeconds () {
		// The Agressor at z 10 has 1 health, so ignite kills it, and the boomer at z 15 is
		// stunned. The loop replays this twice: just after, the animation and agent speeds are 0,
		// and 3 s later they are back to 1 and 10.
		string stun = Set("ignitePerkA", 1) + Choose("ignite") + "wait 1.2\nset Agressor(Clone) Transform.position 0,1,10\nset Agressor(Clone) EnemyAgressor.curHealth 1\n"
			+ "set boomer(Clone) Transform.position 0,1,15\nset boomer(Clone) enemyBoomer.maxHealth 1000\nset boomer(Clone) enemyBoomer.curHealth 1000\n" + Mana + "press 1\nwait 1\n";
		for (int after = 0; after < 2; after++) {
			Play.Run(1, stun + (after == 1 ? "wait 3" : ""));
			GameObject boomer = GameObject.Find("boomer(Clone)");
			Assert.Equal(new[] { after, after * 10f }, new[] { boomer.GetComponent<enemyBoomer>().boomerModel.animation["move"].speed, boomer.GetComponent<NavMeshAgent>().speed });
		}
	}

	[Fact]
	public void BlastingRuneWidensTheMeteorBlast () {
		// The Foe is 15 away, beyond the normal radius of 10, and still takes the meteor's hit
		// with meteorPerkD.
		Play.Run(1, Set("meteorPerkD", 1) + Choose("meteor") + Foe(15) + "press 1\nwait 2");
		Assert.Contains(Lost(), new float[] { -MeteorSpawn.Instance.damage, -MeteorSpawn.Instance.damage * PlayerPref.Instance.critMultiplier });
		Assert.NotNull(GameObject.Find("MEGAboom(Clone)"));
	}

	[Fact]
	public void JumpRuneBoltJumpsOnAfterACriticalHit () {
		// Every bolt crits. With seed 6, the Agressor at z 10 and the boomer at z 20 together must
		// lose more than two bolts' damage.
		Play.Run(1, Set("fireboltPerkA", 1) + Set("FireboltcritChance", 100) + "set Player Transform.eulerAngles 0,0,0\n" + Foe(10)
			+ "set boomer(Clone) Transform.position 0,1,20\nset boomer(Clone) enemyBoomer.maxHealth 1000\nset boomer(Clone) enemyBoomer.curHealth 1000\npress mouse 0\nwait 3", 6);
		Assert.True(Lost() + 1000 - GameObject.Find("boomer(Clone)").GetComponent<enemyBoomer>().curHealth > 2 * -PlayerPref.Instance.Fireboltdamage);
	}

	[Fact]
	public void RushRuneLeavesATrailOfFire () {
		string output = Play.Run(1, Set("sprintPerkA", 1) + Choose("sprint") + Mana + "press 1\nhold w 1\nscene");
		// Sprinting for 1 s with sprintPerkA leaves 10 to 13 top-level trail pieces.
		Assert.InRange(output.Split('\n').Count(l => l.StartsWith("blazingTrail(Clone)")), 10, 13);
	}

	[Fact]
	public void UproarRuneGrowsFirebreathDamage () {
		Play.Run(1, Set("firebreathPerkB", 1) + Choose("firebreath") + Foe(5) + "hold mouse 1 2");
		// Two seconds of breath with firebreathPerkB must take more than 300.
		Assert.True(Lost() > 30 * 10);
	}

	[Fact]
	public void ChainReactionRuneBlastsWithTheDamageOfNow () {
		// The Agressor at 1 health dies under the breath and blasts the boomer parked 19 away.
		// Damage was raised to 10 before the kill, and the boomer must lose exactly 60.
		Play.Run(1, Set("firebreathPerkA", 1) + Choose("firebreath") + Foe(5) + "wait 1\n" + Set("damage", 10) + "wait 0.5\nset boomer(Clone) Transform.position 0,1,19\nset boomer(Clone) enemyBoomer.maxHealth 1000\nset boomer(Clone) enemyBoomer.curHealth 1000\n"
			+ "set Agressor(Clone) EnemyAgressor.curHealth 1\nhold mouse 1 0.1");
		Assert.Null(GameObject.Find("Agressor(Clone)"));
		Assert.Equal(1000 - 60, GameObject.Find("boomer(Clone)").GetComponent<enemyBoomer>().curHealth);
	}

	[Fact]
	public void SpikeRuneChargesFasterAndShootsASpike () {
		// With plasmaPerkB a 0.6 s hold already charges, shooting a spike for 50 mana that deals
		// PlasmaDamageData2[0].
		string output = Play.Run(1, Set("plasmaPerkB", 1) + Unlock + Choose("plasma") + Foe(10) + "hold mouse 0 0.6\nscene\nwait 0.2");
		Assert.Contains("plasmaSpike(Clone)", output);
		Assert.Equal(50, PlayerPref.Instance.curMana);
		Assert.Equal(-Player.Instance.PlasmaDamageData2[0], Lost());
	}

	[Fact]
	public void HurricanesRuneShootsMiniTornadoes () {
		string output = Play.Run(1, Set("tornadoPerkC", 1) + Choose("tornado") + Mana + "press 1\nwait 1.2\nscene");
		Assert.Contains("boomMiniTornado(Clone)", output);
	}

	[Fact]
	public void RoamingRuneSendsMiniTornadoesAmongEnemies () {
		string output = Play.Run(1, Set("tornadoPerkD", 1) + Choose("tornado") + Foe(8) + "press 1\nwait 1.1\nscene\nwait 1");
		Assert.Contains("roamingMiniTornado(Clone)", output);
	}

	[Fact]
	public void CrowdControlRuneFiresFourRifts () {
		// With pillarPerkB, four rifts are listed 2.1 s after the cast.
		string output = Play.Run(1, Set("pillarPerkB", 1) + Unlock + Choose("pillar") + Foe(30) + "press 1\nwait 2.1\nscene");
		Assert.Equal(4, output.Split('\n').Count(l => l.StartsWith("Rift(Clone)")));
	}

	[Fact]
	public void EndOfDaysRuneHalvesTheMeltdownCooldown () {
		// With meltdownPerkD the cooldown is 30, so 11 s after the cast about 19 s remain.
		Play.Run(1, Set("meltdownPerkD", 1) + Unlock + Choose("meltdown") + Mana + "press 1\nwait 11");
		Assert.Equal(30, meltdownSpell.Instance.meltdownCooldown);
		Assert.InRange(meltdownSpell.Instance.secondsToUse, 18, 20);
	}
}
