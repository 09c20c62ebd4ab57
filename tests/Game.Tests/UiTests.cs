/*
 * Checks the HUD, spellbook, level-up announcements, pause menu, saving and death screen. It runs
 * scripts through Play.Run and matches the DrawTexture, Box and Button entries that the screen
 * command prints. After each run it reads state back through UI.Instance, PlayerPref.Instance,
 * headsUp.Instance and audioClass.Instance. ClickIgnite runs Play.Run once just to find the ignite
 * button, so a test that uses it plays at least two runs.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class UiTests {

	/// <summary>
	/// Opens the spellbook in a separate run to read the button rect, then builds a script that
	/// clicks its center. GUI rects count y down from the top while the click takes y from the
	/// bottom, hence the Screen.height subtraction: with a height of 768, a center at y 300 is
	/// clicked at 468.
	/// </summary>
	static string ClickIgnite () {
		Play.Run(1, "press tab");
		Vector2 button = UI.Instance.igniteButton.center;
		return "press tab\nclick " + button.x + " " + (Screen.height - button.y) + "\npress tab\n";
	}

	[Fact]
	public void HudDrawsBarsFromStatsAndLocksSlotsByLevel () {
		// Bar width scales with the stat at 3.2 pixels per point: health 50 gives 160 and mana 25
		// gives 80. Splitting on "lockPicture" and subtracting one counts its draws, and four are
		// expected here.
		string screen = Play.Run(1, "set PlayerPref(Clone) PlayerPref.curHealth 50\nset PlayerPref(Clone) PlayerPref.curMana 25\nset PlayerPref(Clone) PlayerPref.curXP 40\nwait 0.1\nscreen");
		Assert.Contains("DrawTexture \"hpBar\" (x:0, y:588, width:160, height:30)", screen);
		Assert.Contains("DrawTexture \"manaBar\" (x:0, y:618, width:80, height:30)", screen);
		Assert.Contains("DrawTexture \"xpBar\" (x:0, y:748, width:409.6, height:20)", screen);
		Assert.Equal(4, screen.Split("DrawTexture \"lockPicture\"").Length - 1);
		Assert.Contains("DrawTexture \"crosshair\"", screen);
	}

	[Fact]
	public void ChosenSpellShowsItsButtonAndTheNoManaPictureWhenManaIsShort () {
		string script = ClickIgnite();
		// Level 2 must leave three locks. At 30 mana the plain ignite texture is drawn and at 10
		// the NoMana one, so the threshold lies between those two values.
		string screen = Play.Run(1, script + "set PlayerPref(Clone) PlayerPref.level 2\nset PlayerPref(Clone) PlayerPref.curMana 30\nwait 0.1\nscreen");
		Assert.Equal(new[] { "Ignite" }, UI.Instance.ChosenSpells);
		Assert.Contains("DrawTexture \"igniteButtonTexture\" (x:0, y:663, width:75, height:75)", screen);
		Assert.Equal(3, screen.Split("DrawTexture \"lockPicture\"").Length - 1);
		Assert.DoesNotContain("igniteButtonTextureNoMana", screen);
		Assert.Contains("DrawTexture \"igniteButtonTextureNoMana\" (x:0, y:663", Play.Run(1, script + "set PlayerPref(Clone) PlayerPref.curMana 10\nwait 0.1\nscreen"));
	}

	[Fact]
	public void LevelUpRaisesStatsAndAnnouncesTheNewSpellForAFewSeconds () {
		// Setting XP to 150 must give level 2 with the listed damage, crit, health and mana values
		// and an XP range of 100 to 300.
		string screen = Play.Run(1, "set PlayerPref(Clone) PlayerPref.curXP 150\nwait 0.1\nscreen");
		PlayerPref stats = PlayerPref.Instance;
		Assert.Equal(new object[] { 2, 8f, 15.5f, 120f, 120f, 100f, 100, 300 }, new object[] { stats.level, stats.damage, stats.baseCritChance, stats.maxHealth, stats.curHealth, stats.curMana, stats.minXP, stats.maxXP });
		Assert.Contains("Box \"LEVEL 2!\"", screen);
		Assert.Contains("Box \"NEW SPELL: \\nIgnite\"", screen);
		Assert.Equal(1, headsUp.Instance.checkIgnite);
		Assert.False(stats.igniteLocked);

		// After 4 seconds the last mainUI section must no longer show the level banner, while the
		// tab button and the Spellbook box are drawn.
		screen = Play.Run(1, "set PlayerPref(Clone) PlayerPref.curXP 150\nwait 1\nscreen\nwait 3\nscreen");
		Assert.Contains("DrawTexture \"tabButton\"", screen);
		Assert.Contains("Box \"Spellbook\"", screen);
		Assert.DoesNotContain("LEVEL 2!", screen.Substring(screen.LastIndexOf("mainUI")));
	}

	[Fact]
	public void LevelTwelveUpgradesIgniteAndShowsItsThreeAnnouncementsOneUnderAnother () {
		string screen = Play.Run(1, "set PlayerPref(Clone) PlayerPref.level 11\nset PlayerPref(Clone) PlayerPref.curXP 150\nwait 0.1\nscreen\nwait 3\nscreen");
		Assert.Equal(12, PlayerPref.Instance.level);
		Assert.Equal(2, PlayerPref.Instance.igniteLevel);
		// Reads each box's y from its printed rect. Each announcement must sit at least 100 pixels
		// below the one before it, and all three must be gone 3 seconds later.
		float[] tops = new[] { "LEVEL 12!", "SPELL UPGRADE: \\nIgnite rank 2", "UNLOCKED \\nBasic Ignite Runes" }
			.Select(text => float.Parse(Regex.Match(screen, "Box \"" + Regex.Escape(text) + "\" \\(x:\\S+ y:([0-9.]+)").Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
		Assert.True(tops[1] - tops[0] >= 100 && tops[2] - tops[1] >= 100, string.Join(", ", tops));
		Assert.DoesNotContain("Ignite", screen.Substring(screen.LastIndexOf("mainUI")));
	}

	[Fact]
	public void EscapePausesWithMenuMusicAndResumesWithCombatOrMeltdownMusic () {
		// Escape must pause with timeScale 0 and menu music. Resume must restore 1 with combat
		// music, and meltdown music must play instead when meltdownActive is set before unpausing.
		string screen = Play.Run(1, "press escape\nscreen");
		Assert.Equal(0, Time.timeScale);
		Assert.True(UI.Instance.ESCmenu);
		Assert.Equal("menuMusic", audioClass.Instance.music.clip.name);
		Assert.Contains("Button \"Resume\"", screen);

		Play.Run(1, "press escape\nclick Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(UI.Instance.skillPause);
		Assert.Equal("combatMusic", audioClass.Instance.music.clip.name);

		Play.Run(1, "press escape\nset Player meltdownSpell.meltdownActive true\npress escape");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("meltdownMusic", audioClass.Instance.music.clip.name);
	}

	[Fact]
	public void SaveGameWritesTheStatsThatLoadGameReads () {
		// Play.Fresh runs before Play.Prefs is read. Save must write credits=1234 to that file,
		// and Load must restore 1234 over the 5 set in between, reloading level 1 unpaused.
		Play.Fresh();
		string prefs = Play.Prefs;
		string screen = Play.Run(1, "set PlayerPref(Clone) PlayerPref.credits 1234\npress escape\nclick Save Game\nwait 0.1\nscreen\nset PlayerPref(Clone) PlayerPref.credits 5\nclick Load Game\nwait 0.5");
		Assert.Contains("Button \"Saved\"", screen);
		Assert.Contains("credits=1234", File.ReadAllText(prefs));
		Assert.Equal(1234f, PlayerPref.Instance.credits);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EscapeMenuLeadsToTheMainMenuOrANewGameOnThisMap () {
		Play.Run(1, "press escape\nclick Main Menu\nwait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		// New Game from scene 2 must reload scene 2 and reset level 5 back to 1.
		Play.Run(2, "set PlayerPref(Clone) PlayerPref.level 5\npress escape\nclick New Game\nwait 0.1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, PlayerPref.Instance.level);
	}

	[Fact]
	public void DeathEndsTheGameAndAgainLoadsTheSave () {
		// At zero health the player explodes, every particleCylinder stops, the pelvis renderer is
		// hidden and playerStats is removed. The second run waits 3.1 seconds for the death
		// screen, and Again! must reload level 1 with health 100.
		Play.Run(1, "set PlayerPref(Clone) PlayerPref.curHealth 0\nwait 0.1");
		Assert.NotNull(GameObject.Find("deathExplosion(Clone)"));
		Assert.All(GameObject.FindGameObjectsWithTag("particleCylinder"), c => Assert.False(c.GetComponent<ParticleSystem>().isPlaying));
		Assert.False(GameObject.Find("Base HumanPelvis").renderer.enabled);
		Assert.Null(GameObject.Find("playerStats"));

		string screen = Play.Run(1, "set PlayerPref(Clone) PlayerPref.curHealth -1\nwait 3.1\nscreen\nclick Again!\nwait 0.1");
		Assert.Contains("Box \"You have died!\"", screen);
		Assert.Contains("Button \"Main Menu\"", screen);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(UI.Instance.gameOverScreen);
		Assert.Equal(100f, PlayerPref.Instance.curHealth);
	}

	[Fact]
	public void FullscreenButtonWorksInThePauseMenu () {
		// The click uses fixed coordinates instead of a label, so moving the fullscreen button
		// breaks this test.
		Play.Run(1, "press escape\nclick 32 32");
		Assert.True(Screen.fullScreen);
	}
}
