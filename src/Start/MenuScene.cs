/*
 * Builds the menu scene in code. It adds a MainCamera-tagged camera aimed at (0, 10, 0), a
 * buttonStyle with empty styles, a saveLoad holding a player prefab and a 200×1×200 ground box. It
 * also makes a meteor prefab that meteorMenuSpawner drops from height 80, a spinning arena model
 * and a cover.
 */
using UnityEngine;

public static class MenuScene {

	public static void Build () {
		GameObject camera = Scenes.Make("Main Camera", new Vector3(0, 30, -90));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.transform.LookAt(new Vector3(0, 10, 0));

		buttonStyle menu = Scenes.Make("buttonStyle", Vector3.zero).AddComponent<buttonStyle>();
		menu.transparent = new GUIStyle();
		menu.menuButton = new GUIStyle();
		menu.fullscreenButton = Scenes.Art("fullscreenButton");

		Scenes.Make("saveLoad", Vector3.zero).AddComponent<saveLoad>().PlayerObject = Scenes.PlayerPrefab();

		GameObject ground = Scenes.Make("ground", Vector3.zero);
		ground.AddComponent<BoxCollider>().size = new Vector3(200, 1, 200);

		GameObject meteor = Scenes.Model("breakableMeteorMenu", Vector3.zero);
		meteor.AddComponent<Rigidbody>();
		meteor.AddComponent<SphereCollider>().radius = 3;
		meteor.AddComponent<breakableMeteorMenu>().boom = Scenes.Boom("boom");
		for (int i = 0; i < 4; i++)
			Scenes.Model("meteorPiece", new Vector3(i % 2 * 2 - 1, 0, i / 2 * 2 - 1), meteor.transform);
		// The meteor becomes a prefab only after its four pieces are parented, so they go into the
		// template with it.
		Scenes.Make("meteorMenuSpawner", new Vector3(0, 80, 0)).AddComponent<meteorMenuSpawner>().meteor = Scenes.Prefab(meteor);

		Scenes.Model("arenaModel", new Vector3(0, 0, 0)).AddComponent<rotateYmenu>();
		Scenes.Model("cover", new Vector3(0, 15, -40)).AddComponent<coverSpin>();
	}
}
