using UnityEngine;
using Xunit;

public class MenuTests {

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
		PlayerPref stats = PlayerPref.Instance;
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(stats, GameObject.Find("PlayerPref(Clone)").GetComponent<PlayerPref>());
		Assert.Equal(new object[] { 1, 100f, 100, 0f, 10000f, 2 }, new object[] { stats.level, stats.maxHealth, stats.maxMana, stats.curMana, stats.credits, stats.critMultiplier });
		Assert.False(stats.igniteLocked || stats.meteorLocked || stats.sprintLocked || stats.firebreathLocked || stats.tornadoLocked);
		Assert.True(stats.plasmaLocked && stats.pillarLocked && stats.meltdownLocked);
	}
}
