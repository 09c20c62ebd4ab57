/*
 * Checks the arena's challenge waves and the enchants that join other waves. Challenge sets wave 5
 * and Enchant sets wave 3, both with canSpawn on; the seed given to Run chooses which challenge or
 * enchant appears. NextWave moves on so the test can check that the enchant's object is removed.
 * Many tests first run a script to learn where something spawned, then replay the same script and
 * seed from the start with the player moved there; this works only while both runs stay identical
 * up to the move.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EventTests {

	const string Challenge = "set ArenaMaster ArenaMaster.wave 5\nset ArenaMaster ArenaMaster.canSpawn true\n";
	const string Enchant = "set ArenaMaster ArenaMaster.wave 3\nset ArenaMaster ArenaMaster.canSpawn true\nwait 1.1\n";
	const string NextWave = "set ArenaMaster ArenaMaster.wave 4\nwait 1.1\n";
	/// <summary>
	/// Raises the player's damage so each target in these tests falls to a single bolt.
	/// </summary>
	const string Strong = "set PlayerPref(Clone) PlayerPref.damage 100\n";

	/// <summary>
	/// Reads the named object's position from the previous Run and builds a set line that places
	/// the player there, at height 1 and dz further along z.
	/// </summary>
	static string MoveTo (string name, float dz = 0) {
		Vector3 p = GameObject.Find(name).transform.position;
		return "set Player Transform.position " + new Vector3(p.x, 1, p.z + dz) + "\n";
	}

	static string Aim (float yaw) {
		// Turns the player to the given yaw, fires, and waits 0.6 s for the bolt to land.
		return "set Player Transform.eulerAngles (0, " + yaw + ", 0)\npress mouse 0\nwait 0.6\n";
	}

	[Fact]
	public void SafeZoneEndsTheWaveAfterFifteenSecondsInside () {
		// The player starts outside at (60, 1, 60) and then stands at the origin inside the zone.
		// After 1 s inside the box reads 1 / 15, and after 15.5 s inside the wave is done.
		string screen = Play.Run(1, "set Player Transform.position (60, 1, 60)\n" + Challenge + "wait 1\nscreen\nset Player Transform.position (0, 1, 0)\nwait 1\nscreen\nwait 14.5", 63);
		Assert.Contains("Box \"Stay in the Safe Zone.\"", screen);
		Assert.Contains("Box \"In Safe Zone\\n1 / 15 seconds\"", screen);
		Assert.True(ArenaMaster.Instance.waveDone);
		Assert.Null(GameObject.Find("safeZone(Clone)"));
	}

	[Fact]
	public void PointCaptureEndsTheWaveAfterFifteenSecondsOnThePoint () {
		string start = Challenge + "wait 0.1\nscreen\n";
		Play.Run(1, start, 76);
		// The first Run only places the point for MoveTo. The second Run adds the move after the
		// same start.
		string screen = Play.Run(1, start + MoveTo("pointCap(Clone)") + "wait 1\nscreen\nwait 14.5", 76);
		Assert.Contains("Box \"Stand in the Capture Point!\"", screen);
		Assert.Contains("Box \"Capturing point\\n1 / 15 seconds\"", screen);
		Assert.True(ArenaMaster.Instance.waveDone);
		Assert.Null(GameObject.Find("pointCap(Clone)"));
	}

	[Fact]
	public void DestroyingTheFourPowerCoresEndsTheWave () {
		// One bolt at each diagonal heading destroys the four cores.
		string screen = Play.Run(1, Strong + Challenge + "wait 0.5\nscreen\n" + Aim(45) + Aim(135) + Aim(225) + Aim(315), 34);
		Assert.Contains("Box \"Power Cores destroyed \\n0 / 4\"", screen);
		Assert.True(ArenaMaster.Instance.waveDone);
		Assert.Null(GameObject.Find("powerCore(Clone)"));
		Assert.Equal(48, PlayerPref.Instance.curXP);
	}

	[Fact]
	public void ManaSphereZonesHurtAndDestroyingItEndsTheWave () {
		string start = Strong + Challenge + "wait 3.9\n";
		Play.Run(1, start, 51);
		// Standing on the sphere for 0.12 s costs one zone hit of 20 health, and one bolt then
		// destroys the sphere.
		string screen = Play.Run(1, start + MoveTo("roamingball(Clone)") + "wait 0.12\nscreen\npress mouse 0\nwait 0.12", 51);
		Assert.Contains("Box \"Destroy the Power Sphere.\"", screen);
		Assert.Equal(1, PlayerPref.Instance.manaSpherehit);
		Assert.Equal(80, PlayerPref.Instance.curHealth);
		Assert.True(ArenaMaster.Instance.waveDone);
		Assert.Null(GameObject.Find("roamingball(Clone)"));
	}

	[Fact]
	public void PartSearchEndsTheWaveAtTheFifthRightPiece () {
		// correctPickups is set to 4 so that one right piece is the fifth. chosenPickup counts
		// from 1 through the pieces array, and seed 351 chooses the green cylinder.
		string start = Challenge + "wait 0.1\nset objectHunt(Clone) objectHunt.correctPickups 4\nwait 0.1\nscreen\n";
		string[] pieces = { "blueSphere(Clone)", "redCube(Clone)", "greenCylinder(Clone)" };
		Play.Run(1, start, 351);
		string piece = pieces[objectHunt.Instance.chosenPickup - 1];
		string screen = Play.Run(1, start + MoveTo(piece) + "wait 0.1", 351);
		Assert.Contains("Box \"Collect the GREEN CYLINDER!\\n4/5 correct pickups\"", screen);
		Assert.True(ArenaMaster.Instance.waveDone);
		Assert.All(pieces, p => Assert.Null(GameObject.Find(p)));
		Assert.Equal(0, PlayerPref.Instance.onjectHuntHit);
	}

	[Fact]
	public void FillingTheManaTankEndsTheWave () {
		string start = Challenge + "wait 0.1\n";
		Play.Run(1, start, 44);
		// Max and current mana are raised to 300 so there is mana to pour in. After fueling, mana
		// ends below 100.
		string screen = Play.Run(1, start + MoveTo("manaTank(Clone)") + "set PlayerPref(Clone) PlayerPref.maxMana 300\nset PlayerPref(Clone) PlayerPref.curMana 300\nwait 1\nscreen\nwait 7", 44);
		Assert.Contains("Box \"Fueling mana tank.\"", screen);
		Assert.True(ArenaMaster.Instance.waveDone);
		Assert.Null(GameObject.Find("manaTank(Clone)"));
		Assert.True(PlayerPref.Instance.curMana < 100);
	}

	[Fact]
	public void ADoneChallengeWithNoMobsLeftBringsTheNextWave () {
		// Setting safeZonePlane.time to 15 completes the challenge at once. With no mobs left,
		// wave 6 starts and waveDone is cleared.
		Play.Run(1, Challenge + "wait 0.1\nset safeZonePlane(Clone) safeZonePlane.time 15\nwait 0.5", 63);
		Assert.Equal(6, ArenaMaster.Instance.wave);
		Assert.False(ArenaMaster.Instance.waveDone);
		Assert.Null(GameObject.Find("safeZonePlane(Clone)"));
	}

	[Fact]
	public void LaterChallengesBringThreeDifferentEnchants () {
		// At wave 25, three of the eight enchants appear along with a capture point. A newline
		// before the name and a space after it match only unindented, top-level lines for exactly
		// that name, because each child line is indented.
		string scene = Play.Run(1, "set ArenaMaster ArenaMaster.wave 25\nset ArenaMaster ArenaMaster.canSpawn true\nwait 0.1\nscene", 5);
		string[] enchants = { "spawners", "turrets", "chargerStorm", "boomBallRain", "mineField", "revolvingWalls", "waller", "warpCannonPivot" };
		Assert.Equal(3, enchants.Count(e => scene.Contains("\n" + e + "(Clone) ")));
		Assert.Contains("\npointCapPlane(Clone) ", scene);
	}

	[Fact]
	public void WrongPieceHurtsAndMovesThePieces () {
		string start = Challenge + "wait 0.1\n";
		Play.Run(1, start, 1);
		// Picks a piece that is not the chosen one: the blue sphere when the cube is chosen,
		// otherwise the cube.
		string wrong = objectHunt.Instance.chosenPickup == 2 ? "blueSphere(Clone)" : "redCube(Clone)";
		Play.Run(1, start + MoveTo(wrong) + "wait 0.1", 1);
		Assert.Equal(1, PlayerPref.Instance.onjectHuntHit);
		Assert.Equal(0, objectHunt.Instance.correctPickups);
		// The wrong piece is moved more than 5 units from where the player stands.
		Assert.True(Vector3.Distance(GameObject.Find(wrong).transform.position, Player.Instance.transform.position) > 5);
	}

	[Fact]
	public void SpawnersLandDropBitbotsAndFireUntilTheWaveChanges () {
		Play.Run(1, Enchant + "wait 6\n" + NextWave, 6);
		// A bitbot at (-42, 1, 42) shows where a spawner landed with seed 6.
		Assert.Contains(GameObject.FindGameObjectsWithTag("Enemy"), e => e.name == "bitbot(Clone)" && Vector3.Distance(e.transform.position, new Vector3(-42, 1, 42)) < 0.1f);
		Assert.True(PlayerPref.Instance.curHealth < 100);
		Assert.Null(GameObject.Find("spawners(Clone)"));
	}

	[Fact]
	public void GameOverClearsTheSpawnersWithoutCreditingThem () {
		string scene = Play.Run(1, Enchant + "set PlayerPref(Clone) PlayerPref.curHealth -1\nwait 3.1\nscene", 6);
		Assert.True(UI.Instance.gameOverScreen);
		// After game over the spawner model is gone and no spawner credit text is listed.
		Assert.Null(GameObject.Find("spawnerModel"));
		Assert.DoesNotContain("spawnerCreditText(Clone)", scene);
	}

	[Fact]
	public void TurretsFireWithinThirtyAndGiveCreditsAndXPWhenDestroyed () {
		// The inspect is taken after the first bolt and before the player moves within 30 units,
		// to (-10, 1, 10), so health still reads 100. Credits end at 10010.2 and XP at 10.
		string printed = Play.Run(1, Strong + Enchant + "wait 2\n" + Aim(45) + "inspect PlayerPref(Clone)\nset Player Transform.position (-10, 1, 10)\nwait 3\n" + NextWave, 14);
		Assert.Contains("    curHealth = 100\n", printed);
		Assert.True(PlayerPref.Instance.curHealth < 100);
		Assert.Equal(10010.2f, PlayerPref.Instance.credits, 3);
		Assert.Equal(10, PlayerPref.Instance.curXP);
		Assert.Null(GameObject.Find("turrets(Clone)"));
	}

	[Fact]
	public void StormChargersRushDownOnThePlayer () {
		string start = Enchant + "wait 1.4\n";
		Play.Run(1, start, 9);
		// The player is put on the charger 1.4 s after the enchant starts. Over 7 s it hits once,
		// for 5.
		Play.Run(1, start + MoveTo("charger(Clone)") + "wait 7\n" + NextWave, 9);
		Assert.Equal(1, PlayerPref.Instance.chargerHit);
		Assert.Equal(95, PlayerPref.Instance.curHealth);
		Assert.Null(GameObject.Find("chargerStorm(Clone)"));
	}

	[Fact]
	public void BoomBallsLeaveDamageZones () {
		string start = Enchant + "wait 6.6\n";
		Play.Run(1, start, 36);
		// Waits 6.6 s for a ball to leave a zone, then stands in it for 1 s and must lose more
		// than 10 health.
		Play.Run(1, start + MoveTo("damageZone(Clone)") + "wait 1\n" + NextWave, 36);
		Assert.True(PlayerPref.Instance.curHealth < 90);
		Assert.Null(GameObject.Find("boomBallRain(Clone)"));
	}

	[Fact]
	public void AMineHurtsWithinFiveUnits () {
		string start = Enchant + "wait 0.1\n";
		Play.Run(1, start, 2);
		// Both MoveTo lines are built before the second Run, from the first Run's mine. At 6 units
		// away there is no hit, as the inspect shows, and at 4 units there is one.
		string printed = Play.Run(1, start + MoveTo("mine(Clone)", 6) + "wait 0.2\ninspect PlayerPref(Clone)\n" + MoveTo("mine(Clone)", 4) + "wait 0.2\n" + NextWave, 2);
		Assert.Contains("    mineHit = 0\n", printed);
		Assert.Equal(1, PlayerPref.Instance.mineHit);
		Assert.Null(GameObject.Find("mineField(Clone)"));
	}

	[Fact]
	public void RevolvingWallsHurtOnTouch () {
		// Standing at (0, 1, 20) for 4 s must bring at least one wall hit.
		Play.Run(1, Enchant + "set Player Transform.position (0, 1, 20)\nwait 4\n" + NextWave, 3);
		Assert.True(PlayerPref.Instance.wallsHit >= 1);
		Assert.Null(GameObject.Find("revolvingWalls(Clone)"));
	}

	[Fact]
	public void WallerRaisesWallsThatHurtOnTouch () {
		string start = Enchant + "wait 2\n";
		Play.Run(1, start, 1);
		Play.Run(1, start + MoveTo("wall(Clone)") + "wait 0.1\n" + NextWave, 1);
		Assert.True(PlayerPref.Instance.wallsHit >= 1);
		Assert.Null(GameObject.Find("waller(Clone)"));
	}

	[Fact]
	public void AWarpCannonVolleyHitsOncePerBallAndTheCannonsGoBackAndFireAgain () {
		// At (30, 1, 30), each of the volley's four balls hits once within 4 s, and the cannons
		// are back at their spawn points.
		string start = Enchant + "set Player Transform.position (30, 1, 30)\nwait 4\n";
		Play.Run(1, start, 21);
		Assert.Equal(4, PlayerPref.Instance.cannonHit);
		for (int i = 1; i <= 4; i++)
			Assert.True(Vector3.Distance(GameObject.Find("warpCannonSpawn" + i).transform.position, GameObject.Find("cannon" + i + "(Clone)").transform.position) < 0.01f);
		Play.Run(1, start + "wait 2\n" + NextWave, 21);
		// Two more seconds allow another volley, for 5 to 8 hits in all, with each hit costing
		// more than 3 health.
		Assert.InRange(PlayerPref.Instance.cannonHit, 5, 8);
		Assert.True(PlayerPref.Instance.curHealth < 100 - 3 * PlayerPref.Instance.cannonHit);
		Assert.Null(GameObject.Find("cannon1(Clone)"));
	}
}
