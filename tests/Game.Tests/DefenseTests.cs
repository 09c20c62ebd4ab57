/*
 * Plays the defense map (scene 2): mobs spawning in rounds, the later mob kinds by wave, and the
 * objective's health box and the damage it takes. Each Run restarts the map, so the 5.5 s count is
 * from the start and is not added to the earlier 1.1 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DefenseTests {

	static int Enemies () {
		return GameObject.FindGameObjectsWithTag("Enemy").Length;
	}

	[Fact]
	public void LevelTwoSpawnsFiveRoundsOfTwoMobsOneSecondApart () {
		Play.Run(2, "wait 1.1");
		Assert.Equal(2, Enemies());
		GameObject[] first = GameObject.FindGameObjectsWithTag("Enemy");
		Assert.NotEqual(first[0].transform.position, first[1].transform.position);
		Play.Run(2, "wait 5.5");
		Assert.Equal(10, Enemies());
	}

	[Fact]
	public void MobCJoinsFromWaveThreeAndMobDFromWaveSix () {
		// Setting a wave and waiting 8 s lets the next wave begin. Resetting mobsSpawned to 0 lets
		// a round spawn 1.1 s later, giving 13 enemies in wave 3 and 14 in wave 6.
		Play.Run(2, "set ArenaMaster ArenaMaster.wave 2\nwait 8\nset ArenaMaster ArenaMaster.mobsSpawned 0\nwait 1.1");
		Assert.Equal(3, ArenaMaster.Instance.wave);
		Assert.Equal(13, Enemies());
		Play.Run(2, "set ArenaMaster ArenaMaster.wave 5\nwait 8\nset ArenaMaster ArenaMaster.mobsSpawned 0\nwait 1.1");
		Assert.Equal(6, ArenaMaster.Instance.wave);
		Assert.Equal(14, Enemies());
	}

	[Fact]
	public void ObjectiveShowsItsHealthAndTakesTheHitsOfAgressorAndBoomer () {
		string screen = Play.Run(2, "wait 0.1\nscreen");
		Vector3 above = Camera.main.WorldToScreenPoint(GameObject.Find("Objective").transform.position);
		// The health box is drawn with its left edge 50 pixels left of the objective's screen
		// point.
		Assert.Contains("Box \"100\" (x:" + (above.x - 50), screen);

		Play.Run(2, "wait 1.1\nset Agressor(Clone) Transform.position 0,1,34\nset boomer(Clone) Transform.position 0,1,26\nwait 0.1", 2);
		Assert.Null(GameObject.Find("boomer(Clone)"));
		Assert.Equal(100 - ArenaMaster.Instance.agressorDmg - ArenaMaster.Instance.boomerDmg, defenseObjective.Instance.curhealth);
	}

	[Fact]
	public void BitbotShotsHitTheObjective () {
		Play.Run(2, "wait 1.1\nset bitbot(Clone) Transform.position 0,1,60\nwait 1.5", 1);
		Assert.Equal(100 - ArenaMaster.Instance.bitbotDmg, defenseObjective.Instance.curhealth);
		Assert.Equal(100f, PlayerPref.Instance.curHealth);
	}

	[Fact]
	public void FireboltKillsHereAsInTheArena () {
		Play.Run(2, "wait 1.1\nset bitbot(Clone) Transform.position 0,1,10\npress mouse 0\nwait 0.5", 1);
		Assert.Equal(1, UI.Instance.killCount);
		Assert.Equal(Mathf.RoundToInt(ArenaMaster.Instance.BitbotXPvalue), PlayerPref.Instance.curXP);
	}
}
