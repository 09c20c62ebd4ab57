/*
 * Builds the whole arena scene in code: floor and walls, the player with armour, spells and
 * optional movement, the camera with interface and music, and ArenaMaster with its spawn points
 * and enemy prefabs. The steps run in a fixed order because later ones find what earlier ones
 * made. Master hands off to ArenaEvents.Build, which looks up the Player-tagged object, and
 * ArenaSpells.Build reads the spell components added in Player. Enemies share one dictionary of
 * effects and powerups, and each copies it before adding its own texts.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ArenaScene {

	static readonly string[] armour = { "Helm1", "Chestplate1", "Shoulder1", "RightBoot1", "Boot1", "Handguard1", "Handguard2", "heavyHelm", "heavyShoulderLeft", "heavyShoulderRight", "heavyLeftBoot", "heavyRightBoot" };
	static readonly string[] spells = { "ignite", "meteor", "sprint", "firebreath", "plasma", "tornado", "pillar", "meltdown" };

	public static void Build () {
		Build(true);
	}

	public static void Build (bool movement) {
		Arena();
		GameObject player = Player(movement);
		Interface();
		Master();

		GameObject lights = Scenes.Make("arenaanimation", new Vector3(0, 30, 0));
		Animation meltdown = lights.AddComponent<Animation>();
		meltdown.AddClip(new AnimationClip("meltdownAnimation", 2), "meltdownAnimation");
		arenaanimation animator = lights.AddComponent<arenaanimation>();
		animator.meltdown = meltdown;
		animator.arenaLight = Scenes.Make("arenaLight", new Vector3(0, 30, 0), lights.transform).AddComponent<Light>();

		Scenes.Make("saveLoad", Vector3.zero).AddComponent<saveLoad>().PlayerObject = Scenes.PlayerPrefab();

		// Seventeen ignite points ring the player at radius 3. Integer division makes the angles
		// whole degrees: i = 1 gives 21 and i = 16 gives 338.
		for (int i = 0; i < 17; i++) {
			GameObject point = Scenes.Make("ignitepoint", Vector3.zero, player.transform);
			point.tag = "ignitepoint";
			point.transform.localRotation = Quaternion.Euler(0, i * 360 / 17, 0);
			point.transform.localPosition = point.transform.localRotation * new Vector3(0, 0, 3);
		}
	}

	static void Arena () {
		// The 1-unit-thick floor centred at y -0.5 has its top at y 0.
		GameObject floor = Scenes.Model("arenaFloor", new Vector3(0, -0.5f, 0));
		floor.tag = "arenafloor";
		Scenes.Body<BoxCollider>(floor, new Vector3(200, 1, 200));
		for (int i = 0; i < 4; i++) {
			// Walls sit 100 from the centre. Even i run along x with a 200 by 10 by 1 box, and odd
			// i run along z; for example, i = 1 gives a 1 by 10 by 200 wall at (100, 5, 0).
			GameObject wall = Scenes.Model("arenaWall", Quaternion.Euler(0, i * 90, 0) * new Vector3(0, 5, 100));
			wall.tag = "arenawall";
			Scenes.Body<BoxCollider>(wall, i % 2 == 0 ? new Vector3(200, 10, 1) : new Vector3(1, 10, 200));
		}
	}

	/// <summary>
	/// Builds the player root with its model, hidden armour and weapons, stats object, firebolt
	/// spawn and spell components. movement decides whether the TP_ components are added. The spell
	/// components must be added before ArenaSpells.Build fills them in.
	/// </summary>
	static GameObject Player (bool movement) {
		GameObject go = Scenes.Make("Player", new Vector3(0, 1, 0));
		go.tag = "Player";
		Scenes.Moving(go, false).isKinematic = true;
		Animation clips = go.AddComponent<Animation>();
		// TP_Animator plays these two clips by name, so the names must match.
		clips.AddClip(new AnimationClip("CastUp", 1), "CastUp");
		clips.AddClip(new AnimationClip("Firebolt", 0.5f), "Firebolt");

		Scenes.Model("Base HumanPelvis", go.transform.position, go.transform);
		foreach (string piece in armour)
			Scenes.Model(piece, go.transform.position, go.transform).renderer.enabled = false;
		foreach (string tag in new[] { "playerTakeDamage", "firebreathPoint" })
			Scenes.Make(tag, go.transform.position + new Vector3(0, 0, tag == "firebreathPoint" ? 1 : 0), go.transform).tag = tag;
		Scenes.Make("bitBotLookAt", go.transform.position, go.transform);
		Scenes.Make("tankLookAt", go.transform.position, go.transform);
		for (int i = 0; i < 2; i++) {
			GameObject cylinder = Scenes.Make("particleCylinder", go.transform.position, go.transform);
			cylinder.tag = "particleCylinder";
			cylinder.AddComponent<ParticleSystem>();
		}

		GameObject stats = Scenes.Make("playerStats", go.transform.position, go.transform);
		stats.tag = "Player";
		Scenes.Body<BoxCollider>(stats, new Vector3(1, 2, 1));
		Player player = Scenes.Fill(stats.AddComponent<Player>());
		player.deathExplosion = Scenes.Boom("deathExplosion");
		player.levelUpEffect = Scenes.Boom("levelUpEffect");
		player.levelUpEffectSpawn = go.transform;
		player.sword = Scenes.Model("Broadsword", go.transform.position, go.transform).transform;
		player.hammer = Scenes.Model("hammer", go.transform.position, go.transform).transform;
		player.sword.renderer.enabled = false;
		player.hammer.renderer.enabled = false;
		player.hammer.gameObject.AddComponent<hammerMatScroll>();

		if (movement) {
			go.AddComponent<TP_Controller>();
			go.AddComponent<TP_Motor>();
			go.AddComponent<TP_Animator>();
		}

		// fireboltSpawn is 1.5 ahead, with origin2 one unit left of it and origin3 one unit right.
		// ArenaSpells finds it by this name to reach plasmaballSpawn.
		GameObject spawn = Scenes.Make("fireboltSpawn", go.transform.position + new Vector3(0, 0, 1.5f), go.transform);
		FireboltSpawn bolts = spawn.AddComponent<FireboltSpawn>();
		bolts.origin2 = Scenes.Make("origin2", spawn.transform.position + new Vector3(-1, 0, 0), spawn.transform).transform;
		bolts.origin3 = Scenes.Make("origin3", spawn.transform.position + new Vector3(1, 0, 0), spawn.transform).transform;
		GameObject bolt = Scenes.Model("Firebolt", Vector3.zero);
		bolt.tag = "firebolt";
		Scenes.Body<SphereCollider>(bolt, new Vector3(0.3f, 0, 0));
		Scenes.Moving(bolt, false);
		Firebolt firebolt = bolt.AddComponent<Firebolt>();
		firebolt.speed = 60;
		firebolt.boom = Scenes.Boom("boom");
		firebolt.ContactBoom = Scenes.Boom("ContactBoom");
		bolts.Bolt = Scenes.Prefab(bolt);

		// Each spell component is added here, then wired by ArenaSpells.Build, which fetches them
		// with GetComponent or Find.
		Scenes.Fill(go.AddComponent<Ignite>());
		Scenes.Fill(go.AddComponent<MeteorSpawn>());
		Scenes.Fill(go.AddComponent<Sprint>());
		Scenes.Fill(go.AddComponent<Firebreath>()).firebreathCube = Scenes.Make("firebreathCube", go.transform.position + new Vector3(0, 0, 5), go.transform).transform;
		Scenes.Fill(spawn.AddComponent<plasmaballSpawn>());
		Scenes.Fill(go.AddComponent<tornadoSpawn>());
		Scenes.Fill(Scenes.Make("pillarSpawn", go.transform.position + new Vector3(0, -30, 0), go.transform).AddComponent<pillarSpawn>());
		Scenes.Fill(go.AddComponent<meltdownSpell>());
		ArenaSpells.Build(go);
		return go;
	}

	static void Interface () {
		GameObject go = Scenes.Make("Main Camera", new Vector3(0, 120, -80));
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
		go.transform.LookAt(Vector3.zero);

		UI ui = Scenes.Fill(go.AddComponent<UI>());
		ui.screenMiddleTransform = Scenes.Make("screenMiddle", go.transform.TransformPoint(new Vector3(0, 0, 10)), go.transform).transform;
		// Each spell gets a hidden pizza-slice model on a ring of radius 3, 10 units in front of
		// the camera, turned -45 degrees per index about the view axis. i = 0 sits straight up at
		// (0, 3, 10), and i = 2 lands to the right at (3, 0, 10).
		for (int i = 0; i < spells.Length; i++) {
			Vector3 local = Quaternion.Euler(0, 0, -45 * i) * new Vector3(0, 3, 10);
			GameObject slice = Scenes.Model(spells[i] + "PizzaSlice", go.transform.TransformPoint(local), go.transform);
			slice.transform.rotation = go.transform.rotation;
			Scenes.Body<BoxCollider>(slice, new Vector3(1.5f, 1.5f, 0.1f));
			slice.renderer.enabled = false;
			slice.AddComponent(spells[i] + "PizzaSlice");
			// These fields are set by reflection, so UI must have public fields slice1 to slice8
			// and one <spell>_3D_Button_Location per spell. GetField returns null for a missing
			// name, and SetValue then throws.
			typeof(UI).GetField("slice" + (i + 1)).SetValue(ui, slice.transform);
			typeof(UI).GetField(spells[i] + "_3D_Button_Location").SetValue(ui, Scenes.Make(spells[i] + "_3D_Button_Location", slice.transform.position, go.transform).transform);
		}

		Scenes.Fill(go.AddComponent<headsUp>());
		AchievemntManager achievements = Scenes.Fill(go.AddComponent<AchievemntManager>());
		achievements.achievementObject = Scenes.Prefab(Scenes.Make("achievement", Vector3.zero));
		achievements.height = 100;
		go.AddComponent<combo>();
		audioClass music = Scenes.Fill(go.AddComponent<audioClass>());
		// Starts combat music at once by setting the clip directly instead of calling
		// audioClass.combat.
		music.music.clip = music.combatMusic;
		music.music.Play();
	}

	static void Master () {
		GameObject go = Scenes.Make("ArenaMaster", Vector3.zero);
		Dictionary<string, object> parts = new Dictionary<string, object>();
		parts["arenaEnchantSpawn"] = go.transform;
		// Four corners lie 60 out, plus a fifth point at (0, 1, 80). Each corner also gets an air
		// point 20 higher and a turret point at half its position, e.g. (-30, 0.5, 30). The first
		// two get spawner points at 0.7 times the corner plus 40 up, e.g. (-42, 40.7, 42).
		Vector3[] corners = { new Vector3(-60, 1, 60), new Vector3(60, 1, 60), new Vector3(60, 1, -60), new Vector3(-60, 1, -60), new Vector3(0, 1, 80) };
		for (int i = 0; i < 5; i++) {
			parts["SpawnPoint" + (i + 1)] = Scenes.Make("SpawnPoint" + (i + 1), corners[i], go.transform).transform;
			if (i < 4) {
				parts["SpawnPoint" + (i + 1) + "air"] = Scenes.Make("SpawnPoint" + (i + 1) + "air", corners[i] + new Vector3(0, 20, 0), go.transform).transform;
				parts["turretSpawnPoint" + (i + 1)] = Scenes.Make("turretSpawnPoint" + (i + 1), corners[i] * 0.5f, go.transform).transform;
			}
			if (i < 2)
				parts["SpawnerSpawnPoint" + (i + 1)] = Scenes.Make("SpawnerSpawnPoint" + (i + 1), corners[i] * 0.7f + new Vector3(0, 40, 0), go.transform).transform;
		}
		// Each point turns to face the arena centre at its own height, so it faces level.
		foreach (Transform point in go.transform)
			point.LookAt(new Vector3(0, point.position.y, 0));

		Dictionary<string, object> enemy = EnemyParts();
		parts["bitbot"] = Bitbot(enemy);
		GameObject boomer = Robot("boomer");
		Animation move = Scenes.Model("boomerModel", Vector3.zero, boomer.transform).AddComponent<Animation>();
		move.AddClip(new AnimationClip("move", 1), "move");
		parts["boomer"] = Enemy<enemyBoomer>(boomer, "Boomer_XP_text", "Boomer_Credit_text", enemy);
		boomer.GetComponent<enemyBoomer>().boomerModel = move.transform;
		parts["agressor"] = Enemy<EnemyAgressor>(Robot("Agressor"), "Agressor_XP_text", "Agressor_Credit_text", enemy);
		GameObject tank = Robot("Tank");
		Transform flame = Scenes.Make("flameSpot", new Vector3(0, 0, 3), tank.transform).transform;
		parts["tank"] = Enemy<EnemyTank>(tank, "Tank_XP_text", "Tank_Credit_text", enemy);
		tank.GetComponent<EnemyTank>().enchantSpot = flame;
		// This must run after bitbot and the spawn points are in parts, since ArenaEvents.Build
		// reads them.
		ArenaEvents.Build(parts, enemy);
		Scenes.Set(go.AddComponent<ArenaMaster>(), parts);
	}

	static Dictionary<string, object> EnemyParts () {
		Dictionary<string, object> parts = new Dictionary<string, object>();
		foreach (string boom in new[] { "boom", "chainReactionBoom", "stunEffect" })
			parts[boom] = Scenes.Boom(boom);
		GameObject text = Scenes.Make("DamageText", Vector3.zero);
		text.AddComponent<Renderer>();
		// DamageText and CritText store the component returned by Scenes.Fill, and each object is
		// also passed to Engine.Prefab.
		parts["DamageText"] = Scenes.Fill(text.AddComponent<damageText>());
		Engine.Prefab(text);
		GameObject crit = Scenes.Make("CritText", Vector3.zero);
		crit.AddComponent<Renderer>();
		parts["CritText"] = Scenes.Fill(crit.AddComponent<critText>());
		Engine.Prefab(crit);
		parts["powerupHP"] = Powerup<powerupHp>("powerupHP");
		parts["powerupMANA"] = Powerup<powerupMana>("powerupMANA");
		parts["powerupXP"] = Powerup<powerupXp>("powerupXP");
		return parts;
	}

	/// <summary>
	/// Gives the powerup component a collect entry that points at its own transform.
	/// </summary>
	public static Transform Powerup<T> (string name) where T : Component {
		GameObject go = Scenes.Model(name, Vector3.zero);
		Scenes.Set(go.AddComponent<T>(), new Dictionary<string, object> { { "collect", go.transform } });
		return Scenes.Prefab(go);
	}

	/// <summary>
	/// type names the component to add, so it must be an existing component type such as
	/// Spawner_XP_text.
	/// </summary>
	public static Transform Text (string name, string type) {
		GameObject go = Scenes.Make(name, Vector3.zero);
		Scenes.Fill(go.AddComponent(type));
		return Scenes.Prefab(go);
	}

	/// <summary>
	/// Robots get a 2-unit box and a NavMeshAgent for navigation.
	/// </summary>
	static GameObject Robot (string name) {
		GameObject go = Scenes.Model(name, Vector3.zero);
		Scenes.Body<BoxCollider>(go, new Vector3(2, 2, 2));
		go.AddComponent<NavMeshAgent>();
		return go;
	}

	/// <summary>
	/// Copies parts so the shared dictionary stays untouched. Each text prefab is written under two
	/// spellings, XPText and XPtext, CreditText and creditText, before enemy setup.
	/// </summary>
	static Transform Enemy<T> (GameObject go, string xpText, string creditText, Dictionary<string, object> parts) where T : Component {
		parts = new Dictionary<string, object>(parts);
		parts["XPText"] = parts["XPtext"] = Text(go.name + "XPText", xpText);
		parts["CreditText"] = parts["creditText"] = Text(go.name + "CreditText", creditText);
		Scenes.Enemy<T>(go, parts);
		return Scenes.Prefab(go);
	}

	/// <summary>
	/// The bitbot's projectile prefab and a cannon point 2 ahead go into a copy of the parts, which
	/// Enemy copies again.
	/// </summary>
	static Transform Bitbot (Dictionary<string, object> parts) {
		GameObject shot = Scenes.Model("bitbotProjectile", Vector3.zero);
		Scenes.Body<SphereCollider>(shot, new Vector3(0.3f, 0, 0));
		Scenes.Moving(shot, false);
		shot.AddComponent<bitbotProjectile>().boom = Scenes.Boom("boom");
		GameObject go = Robot("bitbot");
		parts = new Dictionary<string, object>(parts);
		parts["projectile"] = Scenes.Prefab(shot);
		parts["cannon"] = Scenes.Make("cannon", new Vector3(0, 0, 2), go.transform).transform;
		return Enemy<enemyBitbot>(go, "Bitbot_XP_text", "BitBot_Credit_text", parts);
	}
}
