/*
 * Builds the arena, then adds a Player-tagged objective at z 30 with a 4×2×4 box and
 * defenseObjective.
 */
using UnityEngine;

public static class DefenseScene {

	public static void Build () {
		ArenaScene.Build();
		GameObject objective = Scenes.Model("Objective", new Vector3(0, 1, 30));
		objective.tag = "Player";
		Scenes.Body<BoxCollider>(objective, new Vector3(4, 2, 4));
		objective.AddComponent<defenseObjective>().healthBar = objective.transform;
	}
}
