/*
 * Gives the scene builders helpers for assembling objects in code. Make and Model place named
 * objects, and Model's material takes the object's name. Prefab turns a finished object into a
 * template. Set copies a dictionary of named parts into a component's public fields, and Fill then
 * gives each public field that is still null a default named after the field. Register adds the
 * scenes once, and their order fixes their indices.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes {

	public static void Register () {
		// Returns if scenes already exist, so a second call adds no duplicates; indices follow the
		// order below: 0 is the menu named "2", then arena 1, defense 2, test 3 and pillar 4.
		if (Engine.SceneCount() > 0)
			return;
		Engine.AddScene("2", MenuScene.Build);
		Engine.AddScene("arena", ArenaScene.Build);
		Engine.AddScene("defense", DefenseScene.Build);
		Engine.AddScene("test", TestScene.Build);
		Engine.AddScene("pillar", PillarScene.Build);
		// The trail object is made a prefab before it is stored, so it serves only as a resource
		// to clone.
		GameObject trail = new GameObject("trail1");
		trail.AddComponent<TrailRenderer>();
		Engine.AddResource("trail1", Engine.Prefab(trail));
	}

	public static GameObject Make (string name, Vector3 position, Transform parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		// Unity's position is the world position, so a child lands at the given point whatever its
		// parent.
		go.transform.position = position;
		return go;
	}

	public static GameObject Model (string name, Vector3 position, Transform parent = null) {
		GameObject go = Make(name, position, parent);
		// Each model gets its own new Material named after the object, so no two renderers share
		// one.
		go.AddComponent<Renderer>().sharedMaterial = new Material(name);
		return go;
	}

	public static T Body<T> (GameObject go, Vector3 size) where T : Collider {
		T c = go.AddComponent<T>();
		// Only a BoxCollider takes the full size; any other collider goes down the sphere path
		// with radius size.x, so new Vector3(1, 0, 0) gives radius 1 and y and z are ignored.
		if (c is BoxCollider)
			((BoxCollider)(object)c).size = size;
		else
			((SphereCollider)(object)c).radius = size.x;
		return c;
	}

	public static Rigidbody Moving (GameObject go, bool gravity) {
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.useGravity = gravity;
		return body;
	}

	public static Transform Prefab (GameObject go) {
		return Engine.Prefab(go).transform;
	}

	public static Texture Art (string name) {
		return new Texture { name = name };
	}

	public static Transform Boom (string name) {
		GameObject boom = Make(name, Vector3.zero);
		boom.AddComponent<ParticleSystem>();
		boom.AddComponent<destroy_2>();
		return Prefab(boom);
	}

	public static T Fill<T> (T c) where T : Component {
		// Only public instance fields that are still null are filled, so values set earlier, for
		// example by Set, are kept. Assets are named after the field. A ParticleSystem, Light or
		// AudioSource field gets a new child of that name at the component's position. Fields of
		// other types stay null.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (f.GetValue(c) != null)
				continue;
			Type t = f.FieldType;
			if (t == typeof(GUIStyle))
				f.SetValue(c, new GUIStyle());
			else if (t == typeof(Texture))
				f.SetValue(c, Art(f.Name));
			else if (t == typeof(MovieTexture))
				f.SetValue(c, new MovieTexture { name = f.Name });
			else if (t == typeof(Material))
				f.SetValue(c, new Material(f.Name));
			else if (t == typeof(AudioClip))
				f.SetValue(c, new AudioClip(f.Name));
			else if (t == typeof(ParticleSystem) || t == typeof(Light) || t == typeof(AudioSource))
				f.SetValue(c, Make(f.Name, c.transform.position, c.transform).AddComponent(t));
		}
		return c;
	}

	public static T Set<T> (T c, Dictionary<string, object> parts) where T : Component {
		foreach (KeyValuePair<string, object> part in parts) {
			// Keys match public field names; a key with no such field, or a value the field's type
			// cannot hold, is skipped without error.
			FieldInfo f = c.GetType().GetField(part.Key);
			if (f != null && f.FieldType.IsInstanceOfType(part.Value))
				f.SetValue(c, part.Value);
		}
		return c;
	}

	public static T Enemy<T> (GameObject go, Dictionary<string, object> parts) where T : Component {
		go.tag = "Enemy";
		// The copy keeps the caller's dictionary unchanged, so defaults added here do not carry
		// over to the next enemy built from it.
		parts = new Dictionary<string, object>(parts);
		// Each of the four anchor points that the caller left out falls back to the enemy's own
		// transform.
		foreach (string point in new[] { "damageTextSpawn", "powerupSpawn", "enchantSpot", "lineCheck" })
			if (!parts.ContainsKey(point))
				parts[point] = go.transform;
		// Set runs before Fill, so the given parts land first and Fill only fills what is still
		// null.
		return Fill(Set(go.AddComponent<T>(), parts));
	}

	public static Transform PlayerPrefab () {
		// A level 1 template with 100 health and mana, 10000 credits, crit chance 15 at ×2, and
		// plasma, pillar and meltdown locked.
		GameObject go = Make("PlayerPref", Vector3.zero);
		PlayerPref p = go.AddComponent<PlayerPref>();
		p.level = 1;
		p.maxHealth = 100;
		p.curHealth = 100;
		p.maxMana = 100;
		p.credits = 10000;
		p.baseCritChance = 15;
		p.critChance = 15;
		p.critMultiplier = 2;
		p.damage = 5;
		p.baseXP = 100;
		p.maxXP = 100;
		p.plasmaLocked = true;
		p.pillarLocked = true;
		p.meltdownLocked = true;
		return Prefab(go);
	}
}
