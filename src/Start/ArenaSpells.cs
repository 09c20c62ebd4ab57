/*
 * Wires the spell components that ArenaScene.Player added, giving each the prefabs, effects and
 * spawn points it uses. Spawn points are children of the player at offsets from it. One
 * igniteFirebolt prefab is shared by Ignite and both plasma spells.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ArenaSpells {

	/// <summary>
	/// ArenaScene.Player must first add these components and the fireboltSpawn and pillarSpawn
	/// children. A missing one yields null, and the first field write then throws.
	/// </summary>
	public static void Build (GameObject player) {
		Transform bolt = Bolt("igniteFirebolt");

		Ignite ignite = player.GetComponent<Ignite>();
		ignite.pentaPlane = Scenes.Prefab(Scenes.Model("ignitePentaPlane", Vector3.zero));
		ignite.bolt = bolt;
		ignite.spawnBomb = Point("spawnBomb", new Vector3(0, 0, 5), player);
		ignite.smallBoom = Scenes.Boom("smallBoom");
		ignite.bigBoom = Scenes.Boom("bigBoom");
		ignite.igniteBomb = Scenes.Boom("igniteBomb");

		Dictionary<string, object> meteor = new Dictionary<string, object>();
		meteor["meteor"] = Meteor();
		meteor["meteorSpawn"] = Point("meteorSpawn", new Vector3(0, 60, 0), player);
		// The A points circle 8 out at 120, 240 and 360 degrees, 60 up. The B points line up ahead
		// at z 10, 20 and 30.
		for (int i = 1; i <= 3; i++) {
			meteor["meteorSpawnA" + i] = Point("meteorSpawnA" + i, Quaternion.Euler(0, i * 120, 0) * new Vector3(0, 60, 8), player);
			meteor["meteorSpawnB" + i] = Point("meteorSpawnB" + i, new Vector3(0, 60, i * 10), player);
		}
		Scenes.Set(player.GetComponent<MeteorSpawn>(), meteor);

		Sprint sprint = player.GetComponent<Sprint>();
		sprint.blazingTrailSpawn = Point("blazingTrailSpawn", new Vector3(0, 0, -2), player);
		sprint.chargingTrailSpawn = Point("chargingTrailSpawn", new Vector3(0, 0, 2), player);
		sprint.blazingTrailPrefab = Scenes.Boom("blazingTrail");
		sprint.fireworks = Scenes.Boom("fireworks");
		sprint.chargingTrail = Scenes.Boom("chargingTrail");
		sprint.chargeSwordTransform = Scenes.Boom("chargeSword");

		Firebreath breath = player.GetComponent<Firebreath>();
		breath.BigBoom = Scenes.Boom("BigBoom");
		breath.SmallBoom = Scenes.Boom("SmallBoom");

		plasmaballSpawn plasma = player.transform.Find("fireboltSpawn").GetComponent<plasmaballSpawn>();
		plasma.plasmaBall = Plasma<plasmaball>("plasmaBall", 0.5f, bolt);
		plasma.plasmaSpike = Plasma<plasmaball2>("plasmaSpike", 0.3f, bolt);

		tornadoSpawn tornado = player.GetComponent<tornadoSpawn>();
		tornado.tornadoTransform1 = Tornado<tornado1>("tornado1");
		tornado.tornadoTransform2 = Tornado<tornado2>("tornado2");
		tornado.tornadoTransform3 = Tornado<tornado3>("tornado3");

		player.transform.Find("pillarSpawn").GetComponent<pillarSpawn>().pillar = Pillar();

		meltdownSpell meltdown = player.GetComponent<meltdownSpell>();
		meltdown.deathrayPlane = Scenes.Boom("deathrayPlane");
		meltdown.meteorPlane = Scenes.Boom("meteorPlane");
		// This spawn point has no parent, unlike the others, so it is made at world (0, 60, 0).
		meltdown.meteorPlaneSpawn = Scenes.Make("meteorPlaneSpawn", new Vector3(0, 60, 0)).transform;
	}

	/// <summary>
	/// The offset is turned into a world position with TransformPoint before going to Scenes.Make.
	/// With the player at (0, 1, 0), meteorSpawn's (0, 60, 0) becomes (0, 61, 0).
	/// </summary>
	static Transform Point (string name, Vector3 local, GameObject parent) {
		return Scenes.Make(name, parent.transform.TransformPoint(local), parent.transform).transform;
	}

	/// <summary>
	/// Places the point at offset turned angle degrees about y and faces it the same way. Angle 90
	/// with offset (0, 0, 2) gives (2, 0, 0), facing +x.
	/// </summary>
	static Transform Aim (string name, float angle, Vector3 offset, GameObject parent) {
		Transform point = Point(name, Quaternion.Euler(0, angle, 0) * offset, parent);
		point.rotation = Quaternion.Euler(0, angle, 0);
		return point;
	}

	static Transform Bolt (string name) {
		GameObject go = Scenes.Model(name, Vector3.zero);
		Scenes.Body<SphereCollider>(go, new Vector3(0.3f, 0, 0));
		Scenes.Moving(go, false);
		go.AddComponent<IgniteFirebolt>().boom = Scenes.Boom("boom");
		return Scenes.Prefab(go);
	}

	static Transform Meteor () {
		GameObject go = Scenes.Model("meteor", Vector3.zero);
		Scenes.Body<SphereCollider>(go, new Vector3(3, 0, 0));
		Scenes.Moving(go, true);
		breakableMeteor meteor = go.AddComponent<breakableMeteor>();
		meteor.boom = Scenes.Boom("boom");
		meteor.MEGAboom = Scenes.Boom("MEGAboom");
		meteor.DOTzone = Scenes.Boom("DOTzone");
		// Four pieces sit at (±1, 0, ±1): i = 0 is (-1, 0, -1) and i = 3 is (1, 0, 1).
		for (int i = 0; i < 4; i++)
			Scenes.Model("meteorPiece", new Vector3(i % 2 * 2 - 1, 0, i / 2 * 2 - 1), go.transform);
		GameObject impact = Scenes.Make("meteorImpact", Vector3.zero, go.transform);
		impact.tag = "meteorImpact";
		impact.AddComponent<meteorImpact>();
		return Scenes.Prefab(go);
	}

	/// <summary>
	/// Builds a trigger sphere with no model, used by the plasma and tornado builders.
	/// </summary>
	static GameObject Ball (string name, float radius) {
		GameObject go = Scenes.Make(name, Vector3.zero);
		Scenes.Body<SphereCollider>(go, new Vector3(radius, 0, 0)).isTrigger = true;
		Scenes.Moving(go, false);
		return go;
	}

	static Transform Plasma<T> (string name, float radius, Transform bolt) where T : Component {
		GameObject go = Ball(name, radius);
		Dictionary<string, object> parts = new Dictionary<string, object>();
		parts["boom"] = Scenes.Boom("boom");
		parts["bigboom"] = Scenes.Boom("bigboom");
		parts["bolt"] = bolt;
		parts["plasmaBallModel"] = Scenes.Model(name + "Model", Vector3.zero, go.transform).transform;
		// Four emit points sit 2 out at 90, 180, 270 and 360 degrees, each facing outward.
		for (int i = 1; i <= 4; i++)
			parts["emit" + i] = Aim("emit" + i, i * 90, new Vector3(0, 0, 2), go);
		Scenes.Set(go.AddComponent<T>(), parts);
		return Scenes.Prefab(go);
	}

	static Transform Tornado<T> (string name) where T : Component {
		GameObject go = Ball(name, 2);
		Dictionary<string, object> parts = new Dictionary<string, object>();
		parts["boomMiniTornado"] = MiniTornado<miniTornadoBoom>("boomMiniTornado");
		parts["roamingMiniTornado"] = MiniTornado<miniTornadoRoam>("roamingMiniTornado");
		parts["boomMiniTornadoSpawn"] = Scenes.Make("boomMiniTornadoSpawn", new Vector3(0, 0, 3), go.transform).transform;
		Scenes.Fill(Scenes.Set(go.AddComponent<T>(), parts));
		return Scenes.Prefab(go);
	}

	static Transform MiniTornado<T> (string name) where T : Component {
		GameObject go = Ball(name, 1);
		Scenes.Fill(Scenes.Set(go.AddComponent<T>(), new Dictionary<string, object> { { "boom", Scenes.Boom("boom") } }));
		return Scenes.Prefab(go);
	}

	static Transform Pillar () {
		GameObject go = Scenes.Model("pillar", Vector3.zero);
		Dictionary<string, object> parts = new Dictionary<string, object>();
		parts["stunBoom"] = Scenes.Boom("stunBoom");
		parts["Rift"] = Bolt("Rift");
		parts["BigRift"] = Bolt("BigRift");
		for (int i = 1; i <= 4; i++)
			parts["RiftShooter" + i] = Aim("RiftShooter" + i, i * 90 - 90, new Vector3(0, 1, 2), go);
		Scenes.Set(go.AddComponent<Pillar>(), parts);
		return Scenes.Prefab(go);
	}
}
