/*
 * Builds the prefabs for the arena's events and extra enemies and stores each returned Transform
 * in the master dictionary under its key. Build runs from ArenaScene.Master once the spawn points,
 * bitbot and shared enemy effects exist, because it reads SpawnerSpawnPoint, turretSpawnPoint,
 * bitbot, boom and powerupMANA from the two dictionaries. Spawner, Turret and Wall return plain
 * objects, so each can serve both as a single template and as a child of a grouped prefab.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ArenaEvents {

	/// <summary>
	/// Both dictionaries must already hold every key read here; a missing key makes the indexer
	/// throw KeyNotFoundException, and an entry of another type makes the cast fail.
	/// </summary>
	public static void Build (Dictionary<string, object> master, Dictionary<string, object> enemy) {
		master["safeZone"] = SafeZone();
		master["pointCap"] = PointCap();
		master["powerCores"] = PowerCores(enemy);
		master["manaSphere"] = ManaSphere(enemy);
		master["partSearch"] = PartSearch();
		master["manaTank"] = ManaTank(enemy);

		// One projectile prefab is shared by the spawner and turret templates and by every grouped
		// copy below.
		GameObject shot = Scenes.Model("spawnerProjectile", Vector3.zero);
		Scenes.Body<SphereCollider>(shot, new Vector3(0.3f, 0, 0));
		Scenes.Moving(shot, false);
		shot.AddComponent<spawnerProjectile>().boom = (Transform)enemy["boom"];
		Transform projectile = Scenes.Prefab(shot);
		Transform bitbot = (Transform)master["bitbot"];
		// Called at the origin with no parent, Spawner and Turret give the single-unit prefabs;
		// the loops below call them again at the spawn points under a group object.
		master["spawner"] = Scenes.Prefab(Spawner(Vector3.zero, null, enemy, projectile, bitbot));
		master["turret"] = Scenes.Prefab(Turret(Vector3.zero, null, enemy, projectile));
		GameObject spawners = Scenes.Make("spawners", Vector3.zero);
		// Runs 1 to 2 to match the two SpawnerSpawnPoint entries ArenaScene.Master makes; the
		// turret loop matches its four turretSpawnPoint entries.
		for (int i = 1; i <= 2; i++)
			Spawner(((Transform)master["SpawnerSpawnPoint" + i]).position, spawners.transform, enemy, projectile, bitbot);
		spawners.AddComponent<revolvingWallsDestroy>();
		master["spawners"] = Scenes.Prefab(spawners);
		GameObject turrets = Scenes.Make("turrets", Vector3.zero);
		for (int i = 1; i <= 4; i++)
			Turret(((Transform)master["turretSpawnPoint" + i]).position, turrets.transform, enemy, projectile);
		turrets.AddComponent<revolvingWallsDestroy>();
		master["turrets"] = Scenes.Prefab(turrets);

		GameObject charger = Scenes.Model("charger", Vector3.zero);
		charger.tag = "stormCharger";
		Scenes.Body<BoxCollider>(charger, new Vector3(1.5f, 1.5f, 1.5f));
		Scenes.Moving(charger, true);
		Scenes.Set(charger.AddComponent<enemyCharger>(), enemy).chargeSpeed = 3000;
		master["charger"] = Scenes.Prefab(charger);
		GameObject storm = Scenes.Make("chargerStorm", Vector3.zero);
		// The storm takes the charger prefab just stored in master, so the charger has to be built
		// first.
		storm.AddComponent<chargerStorm>().charger = (Transform)master["charger"];
		master["stormChargers"] = Scenes.Prefab(storm);

		master["boomBalls"] = BoomBalls();
		GameObject bomb = Scenes.Model("mine", Vector3.zero);
		bomb.AddComponent<mine>().boom = (Transform)enemy["boom"];
		GameObject field = Scenes.Make("mineField", Vector3.zero);
		field.AddComponent<mineField>().mine = Scenes.Prefab(bomb);
		master["minefield"] = Scenes.Prefab(field);

		GameObject revolving = Scenes.Make("revolvingWalls", Vector3.zero);
		// Makes eight 10 by 5 by 10 walls along x. i 0 to 3 give x 10, 20, 30 and 40, and i 4 to 7
		// give -10 to -40, so x 0 stays empty.
		for (int i = 0; i < 8; i++)
			Wall(new Vector3((i % 4 + 1) * (i < 4 ? 10 : -10), 2.5f, 0), new Vector3(10, 5, 10), revolving.transform);
		revolving.AddComponent<revolvingWallsDestroy>();
		revolving.AddComponent<rotateY>();
		master["revolvingWalls"] = Scenes.Prefab(revolving);
		// The waller's single 20 by 5 by 2 trigger wall is built with no parent.
		GameObject wall = Wall(Vector3.zero, new Vector3(20, 5, 2), null);
		wall.AddComponent<revolvingWallsDestroy>();
		GameObject builder = Scenes.Make("waller", Vector3.zero);
		builder.AddComponent<waller>().prefab = Scenes.Prefab(wall);
		master["waller"] = Scenes.Prefab(builder);

		// WarpCannon looks up the Player-tagged object, so the player must exist before Build
		// runs.
		master["warpCannon"] = WarpCannon((Transform)enemy["boom"]);
	}

	/// <summary>
	/// Makes four child points of go at the given height and horizontal distance, 90 degrees apart
	/// starting at 45. With distance 10, name1 sits at about (7.07, 0, 7.07) and name3 at (-7.07,
	/// 0, -7.07). Keys are name plus 1 to 4.
	/// </summary>
	static Dictionary<string, object> Points (GameObject go, string name, float distance, float height) {
		Dictionary<string, object> points = new Dictionary<string, object>();
		for (int i = 1; i <= 4; i++)
			points[name + i] = Scenes.Make(name + i, Quaternion.Euler(0, i * 90 - 45, 0) * new Vector3(0, height, distance), go.transform).transform;
		return points;
	}

	/// <summary>
	/// Builds a model, makes its collider of type C a trigger and adds behaviour T. Sphere callers
	/// pass their size in x, with y and z zero.
	/// </summary>
	static GameObject Zone<T, C> (string name, Vector3 size) where T : Component where C : Collider {
		GameObject go = Scenes.Model(name, Vector3.zero);
		Scenes.Body<C>(go, size).isTrigger = true;
		go.AddComponent<T>();
		return go;
	}

	static Transform SafeZone () {
		GameObject go = Scenes.Make("safeZonePlane", Vector3.zero);
		safeZonePlane plane = Scenes.Set(go.AddComponent<safeZonePlane>(), Points(go, "node", 10, 0));
		plane.safeZone = Scenes.Prefab(Zone<safeZone, BoxCollider>("safeZone", new Vector3(30, 0.2f, 30)));
		plane.destination = Scenes.Prefab(Scenes.Make("safeZoneDestination", Vector3.zero));
		return Scenes.Prefab(go);
	}

	static Transform PointCap () {
		GameObject point = Zone<pointCap, BoxCollider>("pointCap", new Vector3(16, 0.2f, 16));
		// pointCapPlane turns the point over; this keeps its pad on the floor
		point.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
		GameObject go = Scenes.Make("pointCapPlane", Vector3.zero);
		go.AddComponent<pointCapPlane>().pointCap = Scenes.Prefab(point);
		return Scenes.Prefab(go);
	}

	/// <summary>
	/// The core gets a 2-unit box and enemy setup from the shared parts. The group spreads its
	/// nodes 30 units out and 1 up.
	/// </summary>
	static Transform PowerCores (Dictionary<string, object> enemy) {
		GameObject core = Scenes.Model("powerCore", Vector3.zero);
		Scenes.Body<BoxCollider>(core, new Vector3(2, 2, 2));
		Scenes.Enemy<powerCore>(core, enemy);
		GameObject go = Scenes.Make("powerCores", Vector3.zero);
		Scenes.Set(go.AddComponent<powerCores>(), Points(go, "node", 30, 1)).powerCore = Scenes.Prefab(core);
		return Scenes.Prefab(go);
	}

	/// <summary>
	/// The ball's own sphere uses 5, while its damage zone is a separate sphere trigger prefab of
	/// size 8 carrying destroy_2, handed to the ball as zone.
	/// </summary>
	static Transform ManaSphere (Dictionary<string, object> enemy) {
		GameObject ball = Scenes.Model("roamingball", Vector3.zero);
		Scenes.Body<SphereCollider>(ball, new Vector3(5, 0, 0));
		GameObject zone = Zone<roamingBallDamage, SphereCollider>("roamingBallZone", new Vector3(8, 0, 0));
		zone.AddComponent<destroy_2>();
		Scenes.Enemy<roamingBall>(ball, enemy).zone = Scenes.Prefab(zone);
		GameObject go = Scenes.Make("roamingBallPlane", Vector3.zero);
		roamingBallPlane plane = go.AddComponent<roamingBallPlane>();
		plane.roamingBall = Scenes.Prefab(ball);
		plane.destination = Scenes.Prefab(Scenes.Make("roamingBallDestination", Vector3.zero));
		return Scenes.Prefab(go);
	}

	/// <summary>
	/// Spawn points are 40 out. All three shapes are trigger prefabs, and the cylinder also uses a
	/// sphere collider.
	/// </summary>
	static Transform PartSearch () {
		GameObject go = Scenes.Make("objectHunt", Vector3.zero);
		objectHunt hunt = Scenes.Set(go.AddComponent<objectHunt>(), Points(go, "spawn", 40, 1));
		hunt.sphere = Scenes.Prefab(Zone<objectHuntSphere, SphereCollider>("blueSphere", new Vector3(1.5f, 0, 0)));
		hunt.cube = Scenes.Prefab(Zone<objectHuntCube, BoxCollider>("redCube", new Vector3(3, 3, 3)));
		hunt.cylinder = Scenes.Prefab(Zone<objectHuntCylinder, SphereCollider>("greenCylinder", new Vector3(1.5f, 0, 0)));
		hunt.explosion = Scenes.Boom("explosion");
		return Scenes.Prefab(go);
	}

	static Transform ManaTank (Dictionary<string, object> enemy) {
		GameObject tank = Scenes.Model("manaTank", Vector3.zero);
		// risingMana is parented to the tank 15 units below its origin.
		tank.AddComponent<manaTank>().risingMana = Scenes.Model("risingMana", new Vector3(0, -15, 0), tank.transform).transform;
		GameObject go = Scenes.Make("manaTankPlane", Vector3.zero);
		manaTankPlane plane = Scenes.Set(go.AddComponent<manaTankPlane>(), Points(go, "spawn", 40, 1));
		plane.ManaTank = Scenes.Prefab(tank);
		// Reuses the shared mana powerup from the enemy parts.
		plane.manaPowerup = (Transform)enemy["powerupMANA"];
		return Scenes.Prefab(go);
	}

	/// <summary>
	/// Builds a spawner group at position. The model gets a 4-unit box and enemy setup.
	/// spawnerDescend gets a start pad at position and a landing pad at the same x and z with y 1.
	/// The dome sits 2 up, with its cannon point 4 further along z.
	/// </summary>
	static GameObject Spawner (Vector3 position, Transform parent, Dictionary<string, object> enemy, Transform projectile, Transform bitbot) {
		GameObject go = Scenes.Make("spawner", position, parent);
		GameObject model = Scenes.Model("spawnerModel", position, go.transform);
		Scenes.Body<BoxCollider>(model, new Vector3(4, 4, 4));
		// Copying the enemy dictionary keeps the spawner's XP and credit texts out of the shared
		// one that other enemies read.
		Dictionary<string, object> parts = new Dictionary<string, object>(enemy);
		parts["XPText"] = ArenaScene.Text("spawnerXPText", "Spawner_XP_text");
		parts["CreditText"] = ArenaScene.Text("spawnerCreditText", "Spawner_Credit_text");
		Scenes.Enemy<enemySpawner>(model, parts);
		spawnerDescend descend = model.AddComponent<spawnerDescend>();
		descend.SpawnerLander = model.transform;
		descend.startPad = Scenes.Make("startPad", position, go.transform).transform;
		descend.landingPad = Scenes.Make("landingPad", new Vector3(position.x, 1, position.z), go.transform).transform;
		descend.bitBot = bitbot;
		GameObject dome = Scenes.Model("spawnerDome", position + new Vector3(0, 2, 0), model.transform);
		spawnerDomeRotate rotate = dome.AddComponent<spawnerDomeRotate>();
		rotate.cannon = Scenes.Make("cannon", position + new Vector3(0, 2, 4), dome.transform).transform;
		rotate.cannon.gameObject.AddComponent<spawnerCannonLookAt>();
		rotate.projectile = projectile;
		rotate.shockwave = Scenes.Boom("shockwave");
		return go;
	}

	/// <summary>
	/// Builds a turret group. The enemy-driven upper part sits 1 above position, with gun points
	/// 0.4 to each side and 2.5 ahead of it, and turretHolder set to the group.
	/// </summary>
	static GameObject Turret (Vector3 position, Transform parent, Dictionary<string, object> enemy, Transform projectile) {
		GameObject go = Scenes.Make("turret", position, parent);
		GameObject upper = Scenes.Model("_turretUpper", position + new Vector3(0, 1, 0), go.transform);
		Scenes.Body<BoxCollider>(upper, new Vector3(2, 2, 2));
		turret gun = Scenes.Enemy<turret>(upper, enemy);
		gun.turretHolder = go.transform;
		gun.projectile = projectile;
		gun.shockwave = Scenes.Boom("shockwave");
		gun.leftGun = Scenes.Make("leftGun", upper.transform.position + new Vector3(-0.4f, 0, 2.5f), upper.transform).transform;
		gun.rightGun = Scenes.Make("rightGun", upper.transform.position + new Vector3(0.4f, 0, 2.5f), upper.transform).transform;
		return go;
	}

	/// <summary>
	/// The rain holds a ball prefab, and each ball carries its own explosion and damage-zone
	/// prefabs.
	/// </summary>
	static Transform BoomBalls () {
		GameObject ball = Scenes.Model("boomBall", Vector3.zero);
		Scenes.Body<SphereCollider>(ball, new Vector3(1, 0, 0));
		Scenes.Moving(ball, true);
		boomBalls boom = ball.AddComponent<boomBalls>();
		boom.explosion = Scenes.Boom("explosion");
		GameObject zone = Scenes.Make("damageZone", Vector3.zero);
		zone.AddComponent<damageZone>();
		boom.damageZone = Scenes.Prefab(zone);
		GameObject go = Scenes.Make("boomBallRain", Vector3.zero);
		go.AddComponent<boomBallRain>().prefab = Scenes.Prefab(ball);
		return Scenes.Prefab(go);
	}

	static GameObject Wall (Vector3 position, Vector3 size, Transform parent) {
		GameObject go = Scenes.Model("wall", position, parent);
		Scenes.Body<BoxCollider>(go, size).isTrigger = true;
		go.AddComponent<walls>();
		return go;
	}

	/// <summary>
	/// Builds a pivot with four spawn points, four cannon prefabs and four electric rails, then
	/// hands the spawn points and cannons to warpCannonPivot. Spawn i lies at angle i * 90 and
	/// radius 40 + 5i, so spawn 1 is at (45, 1, 0) and spawn 4 at (0, 1, 60). Rails sit 60 out at
	/// 45, 135, 225 and 315 degrees.
	/// </summary>
	static Transform WarpCannon (Transform boom) {
		GameObject go = Scenes.Make("warpCannonPivot", Vector3.zero);
		Dictionary<string, object> parts = new Dictionary<string, object>();
		Transform rail = Scenes.Prefab(Scenes.Model("railModel", Vector3.zero));
		Transform player = GameObject.FindWithTag("Player").transform;
		for (int i = 1; i <= 4; i++) {
			parts["warpCannonSpawn" + i] = Scenes.Make("warpCannonSpawn" + i, Quaternion.Euler(0, i * 90, 0) * new Vector3(0, 1, 40 + 5 * i), go.transform).transform;
			GameObject ball = Scenes.Model("cannonBall" + i, Vector3.zero);
			Scenes.Body<SphereCollider>(ball, new Vector3(0.5f, 0, 0)).isTrigger = true;
			Scenes.Moving(ball, false);
			// Components here are added by type name, so cannonBall1 to cannonBall4 and cannon1 to
			// cannon4 must exist as component types.
			ball.AddComponent("cannonBall" + i);
			GameObject cannon = Scenes.Model("cannon" + i, Vector3.zero);
			cannon.tag = "cannon";
			Scenes.Body<BoxCollider>(cannon, new Vector3(2, 2, 2));
			Transform shoot = Scenes.Make("cannonShoot", new Vector3(0, 0, 1.5f), cannon.transform).transform;
			// Each cannon gets its own ball prefab and a cannonShoot point 1.5 ahead of its
			// origin.
			Scenes.Set(cannon.AddComponent("cannon" + i), new Dictionary<string, object> { { "projectile", Scenes.Prefab(ball) }, { "cannonShoot", shoot } });
			parts["warpCannon" + i] = Scenes.Prefab(cannon);

			GameObject rails = Scenes.Make("electricRail", Quaternion.Euler(0, i * 90 - 45, 0) * new Vector3(0, 0, 60), go.transform);
			rails.AddComponent<TrailRenderer>();
			rails.AddComponent<electrictrails>().Player = player;
			temporaryRailsDestroy rise = Scenes.Fill(rails.AddComponent<temporaryRailsDestroy>());
			rise.railModel = rail;
			rise.boom = boom;
		}
		Scenes.Set(go.AddComponent<warpCannonPivot>(), parts);
		return Scenes.Prefab(go);
	}
}
