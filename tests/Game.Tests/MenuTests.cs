/*
 * Checks the main menu (scene 0): the buttons it offers with and without a save, that New game,
 * Defense and Continue load their scenes with fresh or saved stats, the fullscreen toggle, and the
 * falling menu meteor. A fresh game is at level 1 with 100 max health and mana, no current mana
 * and 10000 credits. Ignite, meteor, sprint, firebreath and tornado are open, and plasma, pillar
 * and meltdown are locked.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {

	static void AssertFreshStats (int level) {
		PlayerPref stats = PlayerPref.Instance;
		Assert.Equal(level, Application.loadedLevel);
		// The static instance must be the component on the PlayerPref(Clone) object and not
		// another copy.
		Assert.Same(stats, GameObject.Find("PlayerPref(Clone)").GetComponent<PlayerPref>());
		Assert.Equal(new object[] { 1, 100f, 100, 0f, 10000f, 2 }, new object[] { stats.level, stats.maxHealth, stats.maxMana, stats.curMana, stats.credits, stats.critMultiplier });
		Assert.False(stats.igniteLocked || stats.meteorLocked || stats.sprintLocked || stats.firebreathLocked || stats.tornadoLocked);
		Assert.True(stats.plasmaLocked && stats.pillarLocked && stats.meltdownLocked);
	}

	[Fact]
	public void MenuWithoutSaveOffersNewGameAndDefense () {
		string screen = Play.Run(0, "screen");
		Assert.Contains("Button \"New game\"", screen);
		Assert.Contains("Button \"Defense WIP\"", screen);
		Assert.Contains("DrawTexture \"fullscreenButton\"", screen);
		Assert.DoesNotContain("Continue", screen);
	}

	[Fact]
	public void NewGameLoadsTheArenaWithFreshStats () {
		Play.Run(0, "click New game\nwait 0.5");
		AssertFreshStats(1);
	}

	[Fact]
	public void DefenseLoadsTheDefenseMapWithFreshStats () {
		Play.Run(0, "click Defense WIP\nwait 0.5");
		AssertFreshStats(2);
	}

	[Fact]
	public void ContinueLoadsTheSavedGame () {
		Play.Fresh();
		// Save turns each space into a line break, giving one key=value per line.
		Play.Save("gameSaved=1 level=3 curXP=250 minXP=200 maxXP=500 maxHealth=140 maxMana=120 credits=777 critMultiplier=2 generalPerkC=1 meteorPerkA=1 igniteLevel=2 meteorLevel=3");
		string screen = Play.Run(0, "screen\nclick Continue\nwait 0.5");
		PlayerPref stats = PlayerPref.Instance;
		Assert.Contains("Button \"Continue\"", screen);
		Assert.Equal(1, Application.loadedLevel);
		// Loading fills health and mana to the saved maxima, 140 and 120.
		Assert.Equal(new object[] { 3, 250, 140f, 120f, 777f, 1, 1, 2, 3 }, new object[] { stats.level, stats.curXP, stats.curHealth, stats.curMana, stats.credits, stats.generalPerkC, stats.meteorPerkA, stats.igniteLevel, stats.meteorLevel });
		Assert.False(stats.meteorLocked);
		Assert.True(stats.sprintLocked);
	}

	[Fact]
	public void SavingInTheArenaMakesContinueAppearOnTheNextRun () {
		Play.Fresh();
		// Run clears Play.Prefs, so the path is kept and restored; this makes the menu run read
		// the file that the arena run wrote.
		string prefs = Play.Prefs;
		Play.Run(1, "press escape\nclick Save Game");
		Assert.Contains("gameSaved=1", File.ReadAllText(prefs));
		Play.Prefs = prefs;
		Assert.Contains("Continue", Play.Run(0, "screen"));
	}

	[Fact]
	public void FullscreenButtonFlipsTheScreen () {
		// With two numbers, click presses at that screen point instead of at a control found by
		// its text.
		Play.Run(0, "click 32 32");
		Assert.True(Screen.fullScreen);
		Assert.Equal(Screen.currentResolution.width, Screen.width);
		Play.Run(0, "click 32 32\nclick 32 32");
		Assert.False(Screen.fullScreen);
		Assert.Equal(new[] { 1024, 768 }, new[] { Screen.width, Screen.height });
	}

	[Fact]
	public void MenuMeteorBreaksOnTheGroundAndIsGoneLater () {
		string[] landed = Play.Run(0, "wait 2.5\nscene").Split('\n');
		Assert.NotNull(GameObject.Find("boom(Clone)"));
		Assert.NotNull(GameObject.Find("breakableMeteorMenu(Clone)").rigidbody);
		Assert.Equal(4, landed.Count(l => l.StartsWith("meteorPiece ")));
		Assert.NotNull(GameObject.Find("meteorPiece").rigidbody);

		Play.Run(0, "wait 7.5");
		Assert.Null(GameObject.Find("breakableMeteorMenu(Clone)"));
		Assert.True(GameObject.Find("meteorPiece").transform.position.y < 0);

		// Lines starting with the name are top-level pieces, and four are listed again 12.5 s into
		// a fresh run.
		Assert.Equal(4, Play.Run(0, "wait 12.5\nscene").Split('\n').Count(l => l.StartsWith("meteorPiece ")));
	}
}
