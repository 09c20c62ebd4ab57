using UnityEngine;

public static class TestScene {

	public static void Build () {
		ArenaScene.Build();
	}
}
