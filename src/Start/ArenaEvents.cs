using System.Collections.Generic;
using UnityEngine;

public static class ArenaEvents {

	public static void Build (Dictionary<string, object> master, Dictionary<string, object> enemy) {
	}
}
