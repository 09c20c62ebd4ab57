/*
 * Drives scene 3, and scene 4 for the speed pillar, through Play.Run with newline-separated
 * scripts of press, hold, click, set, wait, scene and screen commands. It then checks live
 * GameObjects, singleton instances and the text Play.Run returns. SprintChosen and Chosen pick a
 * spell through the tab spellbook ahead of the action. Count, At and PrintedPlayer read object
 * counts and positions back out. Several tests call Play.Run twice and assert after each, so each
 * assertion reads the state left by the run just before it.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TestSceneTests {

	/// <summary>
	/// Opens the spellbook, clicks the sprint button texture and closes it. It then zeroes the
	/// player's rotation so that the w key moves along +z, which the Speed test relies on.
	/// </summary>
	const string SprintChosen = "press tab\nclick sprintButtonTexture\npress tab\nset Player Transform.eulerAngles 0,0,0\n";

	/// <summary>
	/// Counts lines that start with any number of spaces, then the exact name, then a space and an
	/// opening bracket. Indentation depth does not matter, and a name followed by other characters
	/// does not match. Regex.Escape keeps the parentheses in "(Clone)" literal.
	/// </summary>
	static int Count (string printed, string name) {
		return Regex.Matches(printed, "^ *" + Regex.Escape(name) + " \\[", RegexOptions.Multiline).Count;
	}

	/// <summary>
	/// GameObject.Find returns null when no active object has the name, so this throws instead of
	/// returning a position.
	/// </summary>
	static Vector3 At (string name) {
		return GameObject.Find(name).transform.position;
	}

	/// <summary>
	/// Takes the first "Player [Player] (x, y, z)" entry and returns one component: axis 0 for x, 1
	/// for y, 2 for z. For "(42.9, 1.0, 6.0)" and axis 2, Split gives " 6.0", which float.Parse
	/// accepts despite the leading space, giving 6. The invariant culture keeps the dot as the
	/// decimal separator whatever the machine locale is.
	/// </summary>
	static float PrintedPlayer (string printed, int axis) {
		string at = Regex.Match(printed, @"Player \[Player\] \((.+?)\)").Groups[1].Value;
		return float.Parse(at.Split(',')[axis], System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Picks a spell by its button texture name, as SprintChosen does, then sets mana to 100 so the
	/// cast that follows starts with 100 mana.
	/// </summary>
	static string Chosen (string spell) {
		return "press tab\nclick " + spell + "ButtonTexture\npress tab\nset PlayerPref(Clone) PlayerPref.curMana 100\n";
	}

	static PlayerPref Stats {
		get { return PlayerPref.Instance; }
	}

	/// <summary>
	/// Returns the buffer's health and then the helidrone's, so a test can compare both in one
	/// array. It throws if either object is gone.
	/// </summary>
	static float[] BufferAndDrone {
		get { return new[] { GameObject.Find("enemyBuffer").GetComponent<enemyBuffer>().curHealth, GameObject.Find("EnemyHelidrone").GetComponent<EnemyHelidrone>().curHealth }; }
	}

	[Fact]
	public void RedParticlesSpawnAtTheSourceAtMostEveryHalfSecond () {
		// The first two clicks have no wait between them and the third comes after 0.5 seconds, so
		// only two particles are expected: the second click falls inside the half-second gap.
		string printed = Play.Run(3, "click Red Particles\nclick Red Particles\nwait 0.5\nclick Red Particles\nscene");
		Assert.Equal(2, Count(printed, "redParticle(Clone)"));
		Assert.Equal(At("source"), At("redParticle(Clone)"));
	}

	[Fact]
	public void SpeedGivesAThirtyUnitWalkForTwoSecondsThenTen () {
		// Zeroing the rotation again after the Speed click faces the player along +z. One second
		// at 30 units a second should then end at z = 30, compared to whole units.
		Play.Run(3, SprintChosen + "click Speed\nset Player Transform.eulerAngles 0,0,0\nhold w 1");
		Assert.Equal(30, TP_Motor.Instance.ForwardSpeed);
		Assert.Equal(30, At("Player").z, 0);
		// A separate run waits 2.1 seconds, which is past the two-second buff, and expects forward
		// speed back at 10.
		Play.Run(3, SprintChosen + "click Speed\nwait 2.1");
		Assert.Equal(10, TP_Motor.Instance.ForwardSpeed);
	}

	[Fact]
	public void MegaJumpJumpsHigherForFiveSeconds () {
		// The scene is printed 0.4 seconds after the jump, and its y must exceed 6. The wait of 5
		// afterwards lets the effect end before JumpSpeed is read back as 10.
		string printed = Play.Run(3, "click Mega Jump\npress space\nwait 0.4\nscene\nwait 5");
		float height = PrintedPlayer(printed, 1);
		Assert.True(height > 6, "jumped to " + height);
		Assert.Equal(10, TP_Motor.Instance.JumpSpeed);
	}

	[Fact]
	public void ChangeColorTurnsBlueRedGreenBlue () {
		Color[] colors = { Color.blue, Color.red, Color.green, Color.blue };
		// Each pass is a fresh run with k clicks for k = 0 to 3. With zero clicks the script is an
		// empty string, so the first entry checks the starting color.
		for (int clicks = 0; clicks < colors.Length; clicks++) {
			Play.Run(3, string.Concat(System.Linq.Enumerable.Repeat("click Change Color\n", clicks)));
			Assert.Equal(colors[clicks], GameObject.Find("Button").renderer.material.color);
		}
	}

	[Fact]
	public void EscapeLoadsTheMenu () {
		Play.Run(3, "press escape");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TeleportPortsToTheOtherPadThenWaitsFiveSeconds () {
		// The first run reaches a pad, prints the ported position, returns to (40,1,5) and holds
		// s. The player must end near z = -2.5 and Teleport2 must not be ready. The second run
		// waits 5 seconds before returning, and this time the player must be ported to x near 12.
		string printed = Play.Run(3, "hold d 0.5\nscene\nset Player Transform.localPosition (40,1,5)\nhold s 0.3");
		Assert.Contains("Player [Player] (42.9, 1.0, 6.0)", printed);
		Assert.Equal(-2.5f, At("Player").z, 1);
		Assert.False(GameObject.Find("Teleport2").GetComponent<Teleport>().ready);
		Play.Run(3, "hold d 0.5\nwait 5\nset Player Transform.localPosition (40,1,5)\nhold s 0.3");
		Assert.Equal(12, At("Player").x, 0);
	}

	[Fact]
	public void AFireboltOverAPadPortsNobody () {
		// Fires with the left mouse button while facing 90 degrees around y. The player must still
		// be at (0,1,0) and Teleport1 still ready.
		Play.Run(3, "set Player Transform.eulerAngles 0,90,0\npress mouse 0\nwait 0.5");
		Assert.Equal(Vector3.up, At("Player"));
		Assert.True(GameObject.Find("Teleport1").GetComponent<Teleport>().ready);
	}

	[Fact]
	public void SpeedPillarBeamsToLineToAndSpeedsUpThePlayerNearIt () {
		// Holding a for 0.7 seconds must bend the beam's second point to lineTo and set all three
		// speeds to 50. A separate 0.1 second run without moving expects the beam to point at the
		// pillar and forward speed to be 25.
		Play.Run(4, SprintChosen + "hold a 0.7");
		Assert.Equal(At("lineTo"), GameObject.Find("beam").GetComponent<LineRenderer>().positions[1]);
		Assert.Equal(new[] { 50f, 50f, 50f }, new[] { TP_Motor.Instance.ForwardSpeed, TP_Motor.Instance.BackwardSpeed, TP_Motor.Instance.StrafingSpeed });
		Play.Run(4, "wait 0.1");
		Assert.Equal(At("speedPillar"), GameObject.Find("beam").GetComponent<LineRenderer>().positions[1]);
		Assert.Equal(25, TP_Motor.Instance.ForwardSpeed);
	}

	[Fact]
	public void TimeZoneSlowsTimeOnlyInside () {
		// Holding s for one second must scale time to 0.1. The second run also holds w for 0.5
		// seconds and expects the scale back at 1.
		Play.Run(3, "hold s 1");
		Assert.Equal(0.1f, Time.timeScale);
		Play.Run(3, "hold s 1\nhold w 0.5");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BlinkCanOnlyWhenBlinkFromIsFirstOnTheLine () {
		// The printed text must be exactly these two lines, so any other output in this run fails
		// the test.
		string printed = Play.Run(3, "press mouse 1\nhold d 0.2\npress mouse 1");
		Assert.Equal("can blink!\ncan not blink\n", printed);
	}

	[Fact]
	public void MouseOverTurnsTheCubeRed () {
		// Only the pointer moves and no click is sent, so the red color must come from hovering at
		// 461, 474.
		Play.Run(3, "mouse 461 474\nwait 0.1");
		Assert.Equal(Color.red, GameObject.Find("mouseOver").renderer.material.color);
	}

	[Fact]
	public void AddComponentsGivesTheNetworkPlayerItsMovementOnce () {
		// Each script name must appear exactly once as a line indented by two spaces in the
		// inspect output, so a duplicate component fails Assert.Single. Holding w for 0.2 seconds
		// must then move that same Player to z near 5.
		string printed = Play.Run(3, "wait 0.5\ninspect Player\nhold w 0.2");
		foreach (string script in new[] { "TP_Controller", "TP_Motor", "TP_Animator" })
			Assert.Single(Regex.Matches(printed, "^  " + script + "$", RegexOptions.Multiline));
		Assert.Equal(GameObject.Find("Player"), TP_Motor.Instance.gameObject);
		Assert.Equal(5, At("Player").z, 0);
	}

	[Fact]
	public void DungeonMasterSpawnsAModuleThatPicksOneOfItsPieces () {
		Play.Run(3, "wait 0.1");
		Module module = GameObject.Find("Module(Clone)").GetComponent<Module>();
		Assert.Equal(At("spawnNext"), module.transform.position);
		Assert.Equal(1, DungeonMaster.Instance.modulesSpawned);
		// The chosen piece is compared against the module's three piece fields.
		Assert.Contains(module.chosenModule, new[] { module.module, module.turnLeft, module.turnRight });
	}

	[Fact]
	public void AnnihilatorChargesNearItsDistancePoint () {
		// The first screen dump comes before the move to (-25,1,15). The regex allows only one
		// "Annihilator: " box across both dumps, so the box must be missing before charging. After
		// one second near the point, the charge is 12 and shown as 12%.
		string printed = Play.Run(3, "wait 0.5\nscreen\nset Player Transform.localPosition (-25,1,15)\nwait 1\nscreen");
		Annihilator annihilator = GameObject.Find("Annihilator").GetComponent<Annihilator>();
		Assert.Equal(12, annihilator.curCharge, 0);
		Assert.Single(Regex.Matches(printed, "Box \"Annihilator: "));
		Assert.Contains("Box \"Annihilator: 12%\"", printed);
		Assert.NotEqual(Quaternion.identity, annihilator.transform.rotation);
	}

	[Fact]
	public void AnnihilatorAtFullChargeDropsThreeVolleysOfMeteors () {
		// The charge starts at 99.9, just under 100, and four scene dumps follow one second apart.
		// Splitting on "arenaFloor [" with RemoveEmptyEntries gives one chunk per dump. The first
		// three chunks need more than ten meteors each and the last needs none.
		string printed = Play.Run(3, "set Player Transform.localPosition (-25,1,15)\nset Annihilator Annihilator.curCharge 99.9\nwait 0.1\nscene\nwait 1\nscene\nwait 1\nscene\nwait 1\nscene");
		string[] volleys = printed.Split(new[] { "arenaFloor [" }, System.StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(4, volleys.Length);
		for (int i = 0; i < 3; i++)
			Assert.True(Count(volleys[i], "Meteor(Clone)") > 10, "volley " + i);
		Assert.Equal(0, Count(volleys[3], "Meteor(Clone)"));
	}

	[Fact]
	public void BufferLosesHealthToIgniteAndShowsIt () {
		// The untouched buffer holds 15, as the leave test shows. One ignite hit of 5 leaves 10,
		// and the damage text shows 5.
		Play.Run(3, Chosen("ignite") + "set Player Transform.localPosition (10,1,10)\npress 1\nwait 0.1");
		Assert.Equal(10, GameObject.Find("enemyBuffer").GetComponent<enemyBuffer>().curHealth);
		Assert.Equal("5", GameObject.Find("DamageText(Clone)").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void HelidroneLosesHealthToFirebreathUpCloseAndDiesGivingXp () {
		// With health at 9 and each firebreath hit doing 3, at least three hits within the 0.5
		// second hold destroy the drone, and the kill grants 10 XP.
		Play.Run(3, Chosen("firebreath") + "set Player Transform.localPosition (26,1,-14)\nset EnemyHelidrone EnemyHelidrone.curHealth 9\nhold mouse 1 0.5");
		Assert.Equal("3", GameObject.Find("DamageText(Clone)").GetComponent<TextMesh>().text);
		Assert.Null(GameObject.Find("EnemyHelidrone"));
		Assert.Equal(10, Stats.curXP);
	}

	[Fact]
	public void HelidroneLosesHealthToIgnite () {
		// Starting from the untouched 150, one ignite hit of 5 leaves 145.
		Play.Run(3, Chosen("ignite") + "set Player Transform.localPosition (20,1,-10)\npress 1\nwait 0.6");
		Assert.Equal(145, GameObject.Find("EnemyHelidrone").GetComponent<EnemyHelidrone>().curHealth);
	}

	[Fact]
	public void HelidroneIgnitedFromUnderItDropsAPickupOnTheGroundThatThePlayerCollects () {
		// Health 5 dies to one ignite hit. Total XP of 60 with no powerupXP left in the scene
		// means the dropped pickup was collected on top of the kill.
		Play.Run(3, Chosen("ignite") + "set Player Transform.position (27,1,-15)\nset EnemyHelidrone EnemyHelidrone.curHealth 5\npress 1\nwait 0.5", 12);
		Assert.Null(GameObject.Find("EnemyHelidrone"));
		Assert.Equal(60, Stats.curXP);
		Assert.Null(GameObject.Find("powerupXP(Clone)"));
	}

	[Fact]
	public void HelidroneShootsAPlayerItCanSeeAndTheShotHurts () {
		// At 1.5 seconds there is no hit yet. By 3 seconds health must be 100 minus two
		// spawnerHit, and spawnerHit must be positive so that check cannot pass with health still
		// at 100.
		Play.Run(3, "set Player Transform.localPosition (15,1,-15)\nwait 1.5");
		Assert.Equal(new object[] { 100f, 0 }, new object[] { Stats.curHealth, Stats.spawnerHit });
		Play.Run(3, "wait 1.5");
		Assert.Equal(100 - 2 * Stats.spawnerHit, Stats.curHealth);
		Assert.True(Stats.spawnerHit > 0);
	}

	[Fact]
	public void BufferAndHelidroneTakeNoIgniteOrFirebreathAfterThePlayerLeaves () {
		// The visit stays at the buffer's spot and then the drone's spot for 0.1 seconds each,
		// then returns to the origin before casting. Both enemies must keep their untouched 15 and
		// 150.
		string visit = "set Player Transform.localPosition (15,1,15)\nwait 0.1\nset Player Transform.localPosition (26,1,-14)\nwait 0.1\nset Player Transform.localPosition (0,1,0)\n";
		Play.Run(3, Chosen("ignite") + visit + "press 1\nwait 1");
		Assert.Equal(new[] { 15f, 150f }, BufferAndDrone);
		Play.Run(3, Chosen("firebreath") + visit + "hold mouse 1 0.5");
		Assert.Equal(new[] { 15f, 150f }, BufferAndDrone);
	}

	[Fact]
	public void AMeteorFarFromBufferAndHelidroneLeavesThemWhole () {
		// First the buffer is raised to 100 health and a meteor is cast from (21,1,2), which must
		// leave 80 and 130. Then mana is refilled and a second meteor is cast at (-40,1,-40),
		// which must change neither value.
		string near = "wait 1.5\nset enemyBuffer enemyBuffer.maxHealth 100\nset enemyBuffer enemyBuffer.curHealth 100\nset Player Transform.localPosition (21,1,2)\npress 1\nwait 2.5\n";
		Play.Run(3, Chosen("meteor") + near + "set PlayerPref(Clone) PlayerPref.curMana 100\nset Player Transform.localPosition (-40,1,-40)\npress 1\nwait 2.5");
		Assert.Equal(new[] { 80f, 130f }, BufferAndDrone);
	}

	[Fact]
	public void KilledBufferAndHelidroneLeaveTheMobCount () {
		Play.Run(3, "set enemyBuffer enemyBuffer.curHealth 0\nset EnemyHelidrone EnemyHelidrone.curHealth 0\nwait 0.1");
		// FindWithTag returns null only when no active object carries the Enemy tag.
		Assert.Null(GameObject.FindWithTag("Enemy"));
		Assert.Equal(0, ArenaMaster.Instance.mobsSpawned);
	}

	[Fact]
	public void ChargerSpawnerLaunchesAfterFiveSecondsAndTheChargerHurts () {
		// No charger may exist at 4.9 seconds. One second later health must be 95 minus two
		// spawner hits, which puts the one charger hit at 5 points, and chargerHit must count 1.
		string printed = Play.Run(3, "set Player Transform.localPosition (-40,1,-20)\nwait 4.9\nscene\nwait 1");
		Assert.Equal(0, Count(printed, "charger(Clone)"));
		Assert.Equal(new object[] { 95f - 2 * Stats.spawnerHit, 1 }, new object[] { Stats.curHealth, Stats.chargerHit });
		Assert.NotNull(GameObject.Find("boom(Clone)"));
	}

	[Fact]
	public void SpawnSpawnsItsMobEveryTwoSecondsWhileCanSpawn () {
		// Without canSpawn there are no chargers after 2.5 seconds. With it set, 4.1 seconds must
		// yield three, which fits one spawn at the start and one every two seconds.
		Assert.Equal(0, Count(Play.Run(3, "wait 2.5\nscene"), "charger(Clone)"));
		Assert.Equal(3, Count(Play.Run(3, "set spawn spawn.canSpawn true\nwait 4.1\nscene"), "charger(Clone)"));
	}

	[Fact]
	public void TurretBreakKeyOneDropsItsPieces () {
		// Selecting ignite and pressing 1 must detach turretPiece1 and drop it below y = 0 with a
		// BoxCollider, leave the turret with no children and spawn an explosion.
		Play.Run(3, "press tab\nclick igniteButtonTexture\npress tab\npress 1\nwait 0.5");
		GameObject piece = GameObject.Find("turretPiece1");
		Assert.Null(piece.transform.parent);
		Assert.True(piece.transform.position.y < 0 && piece.GetComponent<BoxCollider>() != null);
		Assert.Equal(0, GameObject.Find("turret").transform.childCount);
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
	}

	[Fact]
	public void SlowZoneSlowsThePlayerInsideAndRestoresOnLeaving () {
		// Inside the zone all speeds are 10, so the second 0.5 second hold of s covers 5 units of
		// -z. The printed z minus the final z checks exactly that distance.
		string printed = Play.Run(3, "set Player Transform.localPosition (15,1,-8)\nhold s 0.4\nscene\nhold s 0.5");
		Assert.True(Player.Instance.slowed);
		Assert.Equal(new[] { 10f, 10f, 10f }, new[] { TP_Motor.Instance.ForwardSpeed, TP_Motor.Instance.BackwardSpeed, TP_Motor.Instance.StrafingSpeed });
		Assert.Equal(5, PrintedPlayer(printed, 2) - At("Player").z, 0);
		// Holding w afterwards leaves the zone, and forward speed must return to the stats'
		// moveSpeed.
		Play.Run(3, "set Player Transform.localPosition (15,1,-8)\nhold s 0.4\nhold w 1");
		Assert.False(Player.Instance.slowed);
		Assert.Equal(Stats.moveSpeed, TP_Motor.Instance.ForwardSpeed);
	}

	[Fact]
	public void SlowZoneLeavesAPlayerImmuneToSlow () {
		// The same walk with immuneToSlow set must leave slowed false and forward speed at 25.
		Play.Run(3, "set PlayerPref(Clone) PlayerPref.immuneToSlow true\nset Player Transform.localPosition (15,1,-8)\nhold s 0.4");
		Assert.False(Player.Instance.slowed);
		Assert.Equal(25, TP_Motor.Instance.ForwardSpeed);
	}

	[Fact]
	public void DamageZoneDrainsTenHealthASecondNearIt () {
		// One second near the zone takes health from 100 to 90.
		Play.Run(3, "set Player Transform.localPosition (30,1,25)\nwait 1");
		Assert.Equal(90, Stats.curHealth, 0);
	}

	[Fact]
	public void ShockZoneBurnsFiftyManaASecondNearIt () {
		// One second near the zone burns mana from 100 to 50.
		Play.Run(3, "set PlayerPref(Clone) PlayerPref.curMana 100\nset Player Transform.localPosition (-35,1,32)\nwait 1");
		Assert.Equal(50, Stats.curMana, 0);
	}

	[Fact]
	public void ElectricTrailsDrainHealthNearTheTrail () {
		Play.Run(3, "set Player Transform.localPosition (-25,1,-40)\nwait 1");
		Assert.Equal(99, Stats.curHealth, 0);
	}

	[Fact]
	public void MeteorOnTheGroundIsGoneAndClearsMeteorPresent () {
		// 0.9 seconds after the cast, the falling Meteor object must be gone and meteorPresent
		// cleared. The clone must stay above y = 10.
		Play.Run(3, Chosen("meteor") + "press 1\nwait 0.9");
		Assert.Null(GameObject.Find("Meteor"));
		Assert.True(At("meteor(Clone)").y > 10);
		Assert.False(MeteorSpawn.Instance.meteorPresent);
		Assert.True(At("MeteorParticle").y < 0 && At("addExplosionForce").y < 10);
	}

	[Fact]
	public void ZonesAreGoneAfterTwentySecondsAndMeteorParticleAfterSix () {
		// The scene printed at 19.9 seconds must list each zone once, and 0.2 seconds later every
		// zone is gone. MeteorParticle must already be missing from that printed scene.
		string printed = Play.Run(3, "wait 19.9\nscene\nwait 0.2");
		foreach (string zone in new[] { "damageZone", "shockZone", "slowZone" }) {
			Assert.Equal(1, Count(printed, zone));
			Assert.Null(GameObject.Find(zone));
		}
		Assert.Equal(0, Count(printed, "MeteorParticle"));
	}
}
