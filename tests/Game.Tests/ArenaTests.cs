/*
 * Plays the arena (scene 1) through input scripts and checks movement, the firebolt, wave
 * spawning, each robot's reach and damage, kills, drops and game over. Each Play.Run starts the
 * scene again from the given seed, so a test's asserts read the objects left when its script ends.
 * The positions used in set commands rest on the spawn points that the wave test prints: bitbots
 * at (-60, 1, 60) and (60, 1, 60), the boomer at (60, 1, -60) and the Agressor at (-60, 1, -60).
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ArenaTests {

	/// <summary>
	/// Looks the object up by name in the scene still standing after the last Run.
	/// </summary>
	static T Live<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Counts printed lines holding the text, so an object listed by several scene commands counts
	/// once per listing.
	/// </summary>
	static int Count (string printed, string text) {
		return printed.Split('\n').Count(l => l.Contains(text));
	}

	[Fact]
	public void PlayerWalksStrafesTurnsAndJumpsAtMoveSpeed () {
		// The inspect comes 0.3 s after the jump, so the captured text shows the player with y
		// still above 3. The final position, a second later, is back at y 1.
		string air = Play.Run(1, "wait 0.1\nhold w 1\nmouse 602 384\nwait 0.1\nhold s 0.4\nhold d 0.4\npress space\nwait 0.3\ninspect Player\nwait 1");
		Transform player = Player.Instance.transform;
		Assert.Equal(25, PlayerPref.Instance.moveSpeed);
		Assert.Equal(new Vector3(-10, 1, 15), player.position);
		Assert.Equal(90, player.eulerAngles.y, 3);
		Assert.Contains("position = (-10.0, 3.", air);
		Assert.True(TP_Motor.Instance.idle);
		// After Run returns, the test drives the engine itself: holding a for one frame must clear
		// idle.
		Input.SetKey("a", true);
		Engine.Frame();
		Assert.False(TP_Motor.Instance.idle);
	}

	[Fact]
	public void FireboltHitsForDamageDataShowsItAndGivesManaBack () {
		// Crit chance 0 makes the hit exactly the base damage. The Agressor is set to 50 health so
		// the 5 taken shows as 45, and the damage figure is held as a negative, -5.
		Play.Run(1, "set PlayerPref(Clone) PlayerPref.FireboltcritChance 0\nwait 1.1\nset Agressor(Clone) EnemyAgressor.maxHealth 50\nset Agressor(Clone) EnemyAgressor.curHealth 50\nmouse 377 384\nwait 0.1\npress mouse 0\nwait 1.5");
		Assert.Equal(-5, Player.Instance.damageData[0]);
		Assert.Equal(45, Live<EnemyAgressor>("Agressor(Clone)").curHealth);
		Assert.Equal("5", Live<damageText>("DamageText(Clone)").damage);
		Assert.Equal(5, PlayerPref.Instance.curMana);
	}

	[Fact]
	public void FireboltCritGivesSevenMana () {
		// With every bolt a crit, the Agressor dies outright and mana ends at 7 instead of 5.
		Play.Run(1, "set PlayerPref(Clone) PlayerPref.FireboltcritChance 100\nwait 1\nmouse 377 384\nwait 0.1\npress mouse 0\nwait 1.5");
		Assert.Null(GameObject.Find("Agressor(Clone)"));
		Assert.Equal(7, PlayerPref.Instance.curMana);
	}

	[Fact]
	public void MissedFireboltIsGoneAfterThreeSecondsAndNothingIsCastWhilePaused () {
		// The player is moved to z -95 so the bolt meets nothing. Firebolt(Clone) must appear in
		// only one of the three listings: there 2.9 s after the cast, gone 3.1 s after it, and not
		// cast again once escape has paused the game.
		string scenes = Play.Run(1, "set Player Transform.position 0,1,-95\npress mouse 0\nwait 2.9\nscene\nwait 0.2\nscene\npress escape\npress mouse 0\nwait 0.5\nscene");
		Assert.Equal(1, Count(scenes, "Firebolt(Clone)"));
		Assert.True(UI.Instance.skillPause);
		Assert.Null(GameObject.FindWithTag("firebolt"));
	}

	[Fact]
	public void WaveOneSpawnsThreeRoundsAndClearingItBringsAStrongerWaveTwo () {
		// Four bolts aimed along screen row 384, at x 467 to 737, clear wave one. Each takes 0.1
		// s, two frames for the press and then 0.3 s.
		string bolts = string.Concat(new[] { 467, 557, 647, 737 }.Select(x => "mouse " + x + " 384\nwait 0.1\npress mouse 0\nwait 0.3\n"));
		string printed = Play.Run(1, "wait 1.1\nscreen\nscene\nwait 8.1\nscene\n" + bolts + "wait 6.5\nscreen");
		// The split relies on arenaFloor appearing once in each scene listing. Part 0 is the first
		// screen, part 1 begins in the first listing, and part 2 begins in the second listing and
		// also carries the last screen.
		string[] parts = printed.Split("arenaFloor");
		Assert.Contains("Box \"Wave 1\"", parts[0]);
		Assert.Equal(new[] { "bitbot(Clone) [Enemy] (-60.0, 1.0, 60.0)", "bitbot(Clone) [Enemy] (60.0, 1.0, 60.0)", "boomer(Clone) [Enemy] (60.0, 1.0, -60.0)", "Agressor(Clone) [Enemy] (-60.0, 1.0, -60.0)" },
			parts[1].Split('\n').Where(l => l.Contains("[Enemy]")));
		// Twelve enemies after 8.1 more seconds are three rounds at the four spawn points.
		Assert.Equal(12, Count(parts[2], "[Enemy]"));
		Assert.Contains("Box \"Wave 2\"", parts[2]);
		Assert.Equal(2, ArenaMaster.Instance.wave);
		// Wave two's bitbot health is level × 5 × 2, which is 10 at level 1.
		Assert.Equal(PlayerPref.Instance.level * 5 * 2, ArenaMaster.Instance.bitbotHP);
	}

	[Fact]
	public void BitbotShootsThePlayerEveryThreeSeconds () {
		// Standing 40 units from the bitbot at (-60, 1, 60), the player takes two shots in 5.5 s.
		Play.Run(1, "set Player Transform.position -60,1,20\nwait 5.5");
		Assert.Equal(100 - 2 * ArenaMaster.Instance.bitbotDmg, PlayerPref.Instance.curHealth);
	}

	[Fact]
	public void BitbotHoldsFireBeyondFiftyUnits () {
		// At z 5 the gap is 55, beyond 50, so no projectile is ever fired.
		Play.Run(1, "set Player Transform.position -60,1,5\nwait 5.5");
		Assert.Equal(100, PlayerPref.Instance.curHealth);
		Assert.Null(GameObject.Find("bitbotProjectile(Clone)"));
	}

	[Fact]
	public void AgressorHitsThePlayerWithinSevenUnits () {
		// The player stands 6 units from the Agressor spawn, inside its 7-unit reach, and two hits
		// land in 3.5 s.
		Play.Run(1, "set Player Transform.position -60,1,-54\nwait 3.5");
		Assert.Equal(100 - 2 * ArenaMaster.Instance.agressorDmg, PlayerPref.Instance.curHealth);
		Assert.Equal(2, PlayerPref.Instance.agressorHit);
	}

	[Fact]
	public void EnemiesStillHurtFromLevelTwenty () {
		Play.Fresh();
		Play.Save("gameSaved=1 level=20 maxXP=20000 maxHealth=200 maxMana=100 critMultiplier=2");
		// The save starts at level 20 with 200 max health. The player is put 6 units from the
		// boomer spawn, and the expected hit is a fifth of max health, 40, leaving 160.
		Play.Run(0, "click Continue\nwait 0.1\nset Player Transform.position 60,1,-54\nwait 1.2");
		Assert.Equal(200 - 200 * 0.2f, PlayerPref.Instance.curHealth);
	}

	[Fact]
	public void HealthRegenerationStopsAtMaxHealth () {
		// generalPerkD turns on regeneration. Health starts at 100 of 100 and must not rise past
		// it.
		Play.Run(1, "set PlayerPref(Clone) PlayerPref.generalPerkD 1\nwait 1");
		Assert.Equal(100, PlayerPref.Instance.curHealth);
	}

	[Fact]
	public void BoomerExplodesWithinSevenUnitsAndIsGone () {
		// Six units from the boomer, it explodes: the player takes the full boomerDmg, a boom is
		// left where it stood, and mobsSpawned reads 3 once it is gone.
		string scene = Play.Run(1, "set Player Transform.position 60,1,-54\nwait 1.2\nscene");
		Assert.Equal(100 - ArenaMaster.Instance.boomerDmg, PlayerPref.Instance.curHealth);
		Assert.Null(GameObject.Find("boomer(Clone)"));
		Assert.Contains("boom(Clone) [Untagged] (60.0, 1.0, -60.0)", scene);
		Assert.Equal(3, ArenaMaster.Instance.mobsSpawned);
	}

	[Fact]
	public void TankFlameBurnsThePlayerWithinTwentyUnits () {
		// Seed 98 brings a Tank into the first wave. One second in, its flame must have taken
		// between 0.9 and 1.05 times tankDmg.
		Play.Run(1, "set Player Transform.position 60,1,40\nwait 1", 98);
		float burnt = 100 - PlayerPref.Instance.curHealth;
		Assert.InRange(burnt, ArenaMaster.Instance.tankDmg * 0.9f, ArenaMaster.Instance.tankDmg * 1.05f);
		Assert.True(Live<EnemyTank>("Tank(Clone)").tankFlame.isPlaying);
	}

	[Fact]
	public void KillsGiveXPCountAndComboCredits () {
		// A drop chance of 100 makes every kill leave a pickup. The first kill's box reads +12 XP,
		// curXP ends at 22, and credits rise by 100 from the starting 10000.
		string printed = Play.Run(1, "set ArenaMaster ArenaMaster.chanceToDropPowerup 100\nmouse 467 384\nwait 1\npress mouse 0\nwait 1.5\nscreen\nmouse 647 384\nwait 0.1\npress mouse 0\nwait 1.5\nscene\nwait 5.2");
		Assert.Contains("Box \"+12 XP\"", printed);
		Assert.Contains("boom(Clone) [Untagged] (60.0, 1.0, -60.0)", printed);
		Assert.Contains("powerupHP(Clone) [Untagged] (60.0, 0.1, -60.0)", printed);
		Assert.Equal(22, PlayerPref.Instance.curXP);
		Assert.Equal(new[] { 2, 10, 1 }, new[] { UI.Instance.killCount, ArenaMaster.Instance.mobsSpawned, AchievemntManager.Instance.bitbotsKilled });
		Assert.Equal(10100, PlayerPref.Instance.credits);
	}

	[Fact]
	public void AnAgressorThatRolledADropLeavesAHealthPickup () {
		string scene = Play.Run(1, "set ArenaMaster ArenaMaster.chanceToDropPowerup 100\nset PlayerPref(Clone) PlayerPref.FireboltcritChance 100\nwait 1\nmouse 377 384\nwait 0.1\npress mouse 0\nwait 1.5\nscene");
		Assert.Null(GameObject.Find("Agressor(Clone)"));
		Assert.Contains("powerupHP(Clone) [Untagged] (-60.0, 0.1, -60.0)", scene);
	}

	[Fact]
	public void GameOverClearsTheRobotsWithoutCreditingThePlayer () {
		// Health -1 ends the game. 3.3 s later the second listing must hold no enemy, XP text or
		// health pickup, and kills, XP and credits must equal a new game's.
		string[] scenes = Play.Run(1, "set ArenaMaster ArenaMaster.chanceToDropPowerup 100\nwait 1.2\nscene\nset PlayerPref(Clone) PlayerPref.curHealth -1\nwait 3.3\nscene", 98).Split("arenaFloor");
		Assert.All(new[] { "Tank", "Agressor", "boomer", "bitbot" }, robot => Assert.Contains(robot + "(Clone) [Enemy]", scenes[1]));
		Assert.True(UI.Instance.gameOverScreen);
		Assert.Equal(0, Count(scenes[2], "[Enemy]") + Count(scenes[2], "XPText") + Count(scenes[2], "powerupHP"));
		Assert.Equal(new[] { 0, 0 }, new[] { UI.Instance.killCount, PlayerPref.Instance.curXP });
		Assert.Equal(10000, PlayerPref.Instance.credits);
	}

	[Fact]
	public void WalkingOntoAHealthPickupHealsHalfTheMaxHealth () {
		// Walking onto the pickup raises health from 20 by half of 100, to 70, and removes the
		// pickup.
		Play.Run(1, "set ArenaMaster ArenaMaster.chanceToDropPowerup 100\nset PlayerPref(Clone) PlayerPref.curHealth 20\nmouse 647 384\nhold w 2\npress mouse 0\nwait 0.6\nhold w 1.3");
		Assert.Equal(70, PlayerPref.Instance.curHealth);
		Assert.Null(GameObject.Find("powerupHP(Clone)"));
	}

	[Fact]
	public void WalkingOntoManaAndXpPickupsGivesFifty () {
		// Forcing rolledNumber 1 and then killing the buffer makes it drop a pickup. The seed
		// passed to Run picks the kind, 4 for mana and 1 for XP, and the player is set at (15, 1,
		// 17) to walk onto it.
		string kill = "set enemyBuffer enemyBuffer.rolledNumber 1\nset enemyBuffer enemyBuffer.curHealth 0\nwait 0.1\n";
		Play.Run(3, kill + "set Player Transform.position 15,1,17\nwait 0.1", 4);
		Assert.Equal(50f, PlayerPref.Instance.curMana);
		Assert.Null(GameObject.Find("powerupMANA(Clone)"));
		Play.Run(3, kill + "set PlayerPref(Clone) PlayerPref.curXP 0\nset Player Transform.position 15,1,17\nwait 0.1", 1);
		Assert.Equal(50, PlayerPref.Instance.curXP);
		Assert.Null(GameObject.Find("powerupXP(Clone)"));
	}
}
