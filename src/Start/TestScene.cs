/*
 * Builds the test scene on the arena. Base builds the arena, finds the object named Player, adds
 * to it and returns it, so the later steps can point their scripts at that player. Pieces, Tower,
 * Enemies and Hazards then place the scripted objects around it. Reusable objects are turned into
 * prefabs once built. Dictionaries of named parts reach components through Scenes.Set and
 * Scenes.Enemy, which match keys to field names.
 */
using System.Collections.Generic;
using UnityEngine;

public static class TestScene {

	public static void Build () {
		// Base must run first, because every later step except Tower needs the player it returns.
		GameObject player = Base();
		Pieces(player);
		Tower();
		Enemies(player);
		Hazards(player);
	}

	public static GameObject Base () {
		ArenaScene.Build(false);
		// Relies on the arena build having made an object named Player.
		GameObject player = GameObject.Find("Player");
		player.AddComponent<NetworkView>();
		player.AddComponent<addComponents>();
		Scenes.Make("lineTo", player.transform.position, player.transform);
		return player;
	}

	static void Pieces (GameObject player) {
		GameObject cube = Scenes.Model("Button", new Vector3(-5, 1, -5));
		// Fill sets any default styles, textures and other assets; source and redParticle are
		// assigned afterwards.
		Button button = Scenes.Fill(cube.AddComponent<Button>());
		button.source = Scenes.Make("source", new Vector3(-5, 2.5f, -5), cube.transform);
		button.redParticle = Scenes.Boom("redParticle");

		Teleport first = Pad("Teleport1", new Vector3(12, 0, 0), new Vector3(40, 1, 6), player);
		Teleport second = Pad("Teleport2", new Vector3(40, 0, 0), new Vector3(12, 1, -6), player);
		// The pads are linked only after both exist. The pad at x 12 exits at (40, 1, 6), and the
		// one at x 40 exits at (12, 1, -6).
		first.other = second.transform;
		second.other = first.transform;

		Zone("timeZone", new Vector3(0, 1, -25), 10).AddComponent<timeZone>();

		Scenes.Body<BoxCollider>(Scenes.Model("blinkFrom", new Vector3(0, 1, 10)), new Vector3(2, 2, 1));
		blink check = Scenes.Make("blink", new Vector3(0, 1, 20)).AddComponent<blink>();
		// blinkTo is a child that starts at the same position as blink.
		check.blinkTo = Scenes.Make("blinkTo", check.transform.position, check.transform).transform;
		check.player = player.transform;

		GameObject target = Scenes.Model("mouseOver", new Vector3(-12, 1, 25));
		Scenes.Body<BoxCollider>(target, new Vector3(2, 2, 2));
		target.AddComponent<mouseOver>();

		GameObject module = Scenes.Model("Module", Vector3.zero);
		Module pieces = module.AddComponent<Module>();
		// The three piece templates and the Module itself become prefabs, so only DungeonMaster
		// stays live to place modules from spawnNext.
		pieces.module = Scenes.Prefab(Scenes.Model("module", Vector3.zero));
		pieces.turnLeft = Scenes.Prefab(Scenes.Model("turnLeft", Vector3.zero));
		pieces.turnRight = Scenes.Prefab(Scenes.Model("turnRight", Vector3.zero));
		DungeonMaster dungeon = Scenes.Make("DungeonMaster", new Vector3(25, 0, 45)).AddComponent<DungeonMaster>();
		dungeon.module = Scenes.Prefab(module);
		dungeon.spawnNext = Scenes.Make("spawnNext", new Vector3(25, 0, 50), dungeon.transform).transform;
	}

	static Teleport Pad (string name, Vector3 position, Vector3 exit, GameObject player) {
		// A pad is a 4×4×4 trigger; its exit is a child at the given world position.
		Teleport pad = Zone(name, position, 4).AddComponent<Teleport>();
		pad.player = player.transform;
		pad.exit = Scenes.Make(name + "Exit", exit, pad.transform).transform;
		return pad;
	}

	static GameObject Zone (string name, Vector3 position, float size) {
		GameObject zone = Scenes.Model(name, position);
		// A zone is a size×4×size trigger box, so timeZone is 10×4×10.
		Scenes.Body<BoxCollider>(zone, new Vector3(size, 4, size)).isTrigger = true;
		return zone;
	}

	static GameObject Falling<T> (string name, Vector3 position) where T : Component {
		GameObject rock = Scenes.Model(name, position);
		// Size (1, 0, 0) gives a sphere of radius 1; the rigidbody uses gravity and the script is
		// added last.
		Scenes.Body<SphereCollider>(rock, new Vector3(1, 0, 0));
		Scenes.Moving(rock, true);
		rock.AddComponent<T>();
		return rock;
	}

	static void Tower () {
		GameObject anni = Scenes.Model("Annihilator", new Vector3(-30, 0, 15));
		Animation charging = anni.AddComponent<Animation>();
		charging.AddClip(new AnimationClip("charging", 1), "charging");
		anni.AddComponent<rotateAnni>();
		Dictionary<string, object> parts = new Dictionary<string, object>();
		parts["chargingAnimation"] = charging;
		// The dictionary's keys are Annihilator field names; Set drops any key without a matching
		// field.
		parts["distance"] = Scenes.Make("distance", anni.transform.position, anni.transform).transform;
		// Both falling objects are built at the origin and made prefabs, so they are templates,
		// not live rocks.
		parts["meteor"] = Scenes.Prefab(Falling<Meteor>("Meteor", Vector3.zero));
		parts["meteorParticle"] = Scenes.Prefab(Falling<MeteorParticle>("MeteorParticle", Vector3.zero));
		for (int row = 0; row < 8; row++)
			for (int i = 0; i < (row == 3 ? 6 : 7); i++) {
				// Names run a1–a7 through h1–h7, except that row d (row 3) gets only d1–d6, making
				// 55 points.
				string name = (char)('a' + row) + (i + 1).ToString();
				// i * 360 / 7 is integer division, so i = 3 gives 154 degrees. The offset (0, 15 +
				// row * 3, 6) rotated about y sets each point 6 units out, at height 15 for row a
				// and up to 36 for row h.
				Vector3 around = Quaternion.Euler(0, i * 360 / 7, 0) * new Vector3(0, 15 + row * 3, 6);
				parts[name] = Scenes.Make(name, anni.transform.position + around, anni.transform).transform;
			}
		Scenes.Set(anni.AddComponent<Annihilator>(), parts);
	}

	static void Enemies (GameObject player) {
		// One boom prefab is shared by the projectile, the charger and, through its
		// ParticleSystem, the enemies' parts.
		Transform boom = Scenes.Boom("boom");
		GameObject text = Scenes.Make("DamageText", Vector3.zero);
		text.AddComponent<destroy_2>();
		Dictionary<string, object> parts = new Dictionary<string, object>();
		parts["DamageText"] = text.AddComponent<TextMesh>();
		parts["boom"] = boom.GetComponent<ParticleSystem>();
		// The text object becomes a prefab after its TextMesh went into parts, so enemies get a
		// component of the template.
		Scenes.Prefab(text);

		GameObject shot = Scenes.Model("helidroneProjectile", Vector3.zero);
		Scenes.Body<SphereCollider>(shot, new Vector3(0.3f, 0, 0));
		// The projectile's sphere has radius 0.3, and it flies without gravity.
		Scenes.Moving(shot, false);
		shot.AddComponent<helidroneProjectile>().boom = boom;
		parts["projectile"] = Scenes.Prefab(shot);
		parts["powerupHP"] = ArenaScene.Powerup<powerupHp>("powerupHP");
		parts["powerupMANA"] = ArenaScene.Powerup<powerupMana>("powerupMANA");
		parts["powerupXP"] = ArenaScene.Powerup<powerupXp>("powerupXP");

		Enemy<enemyBuffer>(Scenes.Model("enemyBuffer", new Vector3(15, 1, 20)), parts);
		GameObject drone = Scenes.Model("EnemyHelidrone", new Vector3(27, 6, -15));
		// These two entries are added after the buffer was built, so only the drone gets them.
		// lineCheck sits 2.5 ahead on z. powerupSpawn, not a child, takes the drone's x and z at
		// ground level: (27, 6, -15) scaled by (1, 0, 1) gives (27, 0, -15).
		parts["lineCheck"] = Scenes.Make("lineCheck", drone.transform.position + new Vector3(0, 0, 2.5f), drone.transform).transform;
		parts["powerupSpawn"] = Scenes.Make("powerupSpawn", Vector3.Scale(drone.transform.position, new Vector3(1, 0, 1))).transform;
		Enemy<EnemyHelidrone>(drone, parts);

		GameObject charger = Scenes.Model("charger", Vector3.zero);
		Scenes.Body<BoxCollider>(charger, Vector3.one);
		// No gravity and a mass of 0.01.
		Scenes.Moving(charger, false).mass = 0.01f;
		charger.AddComponent<enemyCharger>().boom = boom;
		// The charger becomes a prefab, and the same template goes to both the launcher and the
		// spawn point.
		Scenes.Prefab(charger);
		enemyChargerSpawner launcher = Scenes.Model("enemyChargerSpawner", new Vector3(-50, 1, -25)).AddComponent<enemyChargerSpawner>();
		launcher.charger = charger.transform;
		launcher.Player = player.transform;
		Scenes.Model("spawn", new Vector3(30, 1, 60)).AddComponent<spawn>().mob = charger.transform;

		GameObject turret = Scenes.Make("turret", new Vector3(-20, 1, -35));
		for (int i = 0; i < 4; i++)
			Scenes.Model("turretPiece" + (i + 1), turret.transform.position + new Vector3(i % 2 - 0.5f, i / 2, 0), turret.transform);
		turret.AddComponent<turretBreak>().explosion = Scenes.Boom("explosion");
	}

	static void Enemy<T> (GameObject go, Dictionary<string, object> parts) where T : Component {
		// Each enemy here gets a 2×2×2 box before Scenes.Enemy tags it and adds the script.
		Scenes.Body<BoxCollider>(go, new Vector3(2, 2, 2));
		Scenes.Enemy<T>(go, parts);
	}

	static void Hazards (GameObject player) {
		Zone("slowZone", new Vector3(15, 1, -15), 8).AddComponent<slowZone>();
		Scenes.Model("damageZone", new Vector3(35, 1, 25)).AddComponent<damageZone>();
		Scenes.Model("shockZone", new Vector3(-35, 1, 40)).AddComponent<shockZone>();
		GameObject trails = Scenes.Make("electrictrails", new Vector3(-25, 1, -55));
		trails.AddComponent<TrailRenderer>();
		trails.AddComponent<electrictrails>().Player = player.transform;
		// Each falls from its start height as a gravity sphere of radius 1.
		Falling<addExplosionForce>("addExplosionForce", new Vector3(10, 10, -40));
		Falling<Meteor>("Meteor", new Vector3(-10, 30, -40));
		Falling<MeteorParticle>("MeteorParticle", new Vector3(5, 30, -45));
	}
}
