using UnityEngine;

public static class ArenaSpells {

	public static void Build (GameObject player) {
	}
}
