/*
 * Builds the test base, then a speedPillar at x -45 whose beam is a LineRenderer on a child at the
 * pillar.
 */
using UnityEngine;

public static class PillarScene {

	public static void Build () {
		TestScene.Base();
		GameObject pillar = Scenes.Model("speedPillar", new Vector3(-45, 1, 0));
		speedPillar speed = pillar.AddComponent<speedPillar>();
		speed.beam = Scenes.Make("beam", pillar.transform.position, pillar.transform).AddComponent<LineRenderer>();
		speed.beamFrom = pillar.transform;
	}
}
