// Stand-in for Unity's engine: the host's loop. It keeps the live objects, runs the frame in Unity's order
// (input, Start, Update, coroutines and Invoke, physics, LateUpdate, mouse events, OnGUI, destroys, LoadLevel),
// clones prefabs, loads the scenes that the start registers and calls the scripts' messages by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string name; public float time, rate; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static bool building;
		internal static int frame, pendingLevel = -1;
		static float fixedTime;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static Dictionary<string, Type> types = new Dictionary<string, Type>();

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		public static int SceneCount() { return scenes.Count; }

		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in Tree(go.transform)) { g.prefab = true; objects.Remove(g); }
			return go;
		}

		public static void AddResource(string name, Object asset) { resources[name] = asset; }

		public static void Start(int scene, int seed)
		{
			foreach (GameObject g in objects.ToList()) DestroyNow(g);
			coroutines.Clear(); invokes.Clear(); destroys.Clear();
			frame = 0; pendingLevel = -1; fixedTime = 0;
			Time.time = 0; Time.timeScale = 1; Time.deltaTime = 0;
			Screen.Reset();
			Input.Reset();
			GUI.Reset();
			PlayerPrefs.Reload();
			Physics.pairs.Clear();
			Random.rng = new System.Random(seed);
			LoadScene(scene);
		}

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => g.activeInHierarchy).ToList(); }

		internal static IEnumerable<GameObject> Tree(Transform t)
		{
			yield return t.gameObject;
			foreach (Transform c in t.children.ToList()) foreach (GameObject g in Tree(c)) yield return g;
		}

		internal static Transform TransformOf(Object o) { return o is GameObject ? ((GameObject)o).transform : ((Component)o).transform; }

		internal static Type FindType(string name)
		{
			Type t;
			if (!types.TryGetValue(name, out t))
			{
				t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
					.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
				types[name] = t;
			}
			return t;
		}

		static void LoadScene(int index)
		{
			if (index < 0 || index >= scenes.Count || scenes[index].Value == null)
			{
				Console.Error.WriteLine("Scene " + index + " is not built yet.");
				return;
			}
			foreach (GameObject g in objects.ToList()) if (!g.transform.root.gameObject.keep) DestroyNow(g);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			int first = objects.Count;
			building = true;
			try { scenes[index].Value(); }
			finally { building = false; }
			foreach (GameObject g in objects.Skip(first).ToList()) Awaken(g);
		}

		internal static void Awaken(GameObject go)
		{
			if (building || go.prefab || !go.activeInHierarchy) return;
			foreach (GameObject g in Tree(go.transform)) if (g.activeInHierarchy) foreach (Component c in g.components.ToList()) Awake(c);
		}

		internal static void Awake(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			if (c is MonoBehaviour) Message(c, "Awake");
		}

		internal static void Deactivated(GameObject go)
		{
			HashSet<GameObject> tree = new HashSet<GameObject>(Tree(go.transform));
			coroutines.RemoveAll(c => tree.Contains(c.owner.gameObject));
		}

		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			Transform source = TransformOf(original);
			GameObject root = CloneTree(source, null, map);
			root.name = source.name + "(Clone)";
			root.transform.localPosition = position;
			root.transform.localRotation = rotation;
			foreach (KeyValuePair<Object, Object> p in map.ToList())
				if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, map);
			Awaken(root);
			return map[original];
		}

		static GameObject CloneTree(Transform s, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(s.name) { tag = s.gameObject.tag, layer = s.gameObject.layer, activeSelf = s.gameObject.activeSelf };
			map[s.gameObject] = g;
			map[s] = g.transform;
			if (parent != null) g.transform.Attach(parent);
			g.transform.localPosition = s.localPosition;
			g.transform.localRotation = s.localRotation;
			g.transform.localScale = s.localScale;
			foreach (Component c in s.gameObject.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in s.children) CloneTree(child, g.transform, map);
			return g;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || engine) && !f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(to, Remap(f.GetValue(from), map));
			}
		}

		internal static void Serialized(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type t = f.FieldType;
				if (f.GetValue(c) != null || typeof(Object).IsAssignableFrom(t) || f.IsDefined(typeof(NonSerializedAttribute))) continue;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsClass && (t.IsDefined(typeof(SerializableAttribute), false) || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) || t.Namespace == "UnityEngine") && t.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object n; return map.TryGetValue(o, out n) ? n : o; }
			Array a = v as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) n.Add(Remap(e, map));
				return n;
			}
			return v;
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (GameObject g in Tree(go.transform))
				{
					g.destroyed = true;
					objects.Remove(g);
					foreach (Component c in g.components) Forget(c);
				}
			}
			else if (!(o is Transform))
			{
				((Component)o).gameObject.components.Remove((Component)o);
				Forget((Component)o);
			}
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			coroutines.RemoveAll(r => r.owner == c);
			invokes.RemoveAll(i => i.owner == c);
		}

		internal static MethodInfo Method(Type type, string name, bool withArgument)
		{
			string key = type.FullName + "." + name + (withArgument ? "/1" : "/0");
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					MethodInfo[] all = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).ToArray();
					m = all.FirstOrDefault(x => x.GetParameters().Length == (withArgument ? 1 : 0)) ?? all.FirstOrDefault();
				}
				methods[key] = m;
			}
			return m;
		}

		internal static object Call(Component c, string name, object value)
		{
			MethodInfo m = Method(c.GetType(), name, value != null);
			if (m == null) return null;
			try { return m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null); }
			catch (Exception e) { Report(e); return null; }
		}

		internal static object Message(Component c, string name)
		{
			if (Method(c.GetType(), name, false) == null) return null;
			object r = Call(c, name, null);
			if (r is IEnumerator) StartCoroutine((MonoBehaviour)c, (IEnumerator)r);
			return r;
		}

		internal static void Report(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Console.Error.WriteLine(e.ToString());
		}

		internal static void Send(IEnumerable<GameObject> targets, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject g in targets)
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToList())
				{
					MethodInfo m = c is MonoBehaviour && !c.destroyed ? Method(c.GetType(), name, value != null) : null;
					if (m == null || !Takes(m, value)) continue;
					received = true;
					object r = Call(c, name, value);
					if (r is IEnumerator) StartCoroutine((MonoBehaviour)c, (IEnumerator)r);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static bool Takes(MethodInfo m, object value)
		{
			ParameterInfo[] p = m.GetParameters();
			return p.Length == 0 || value == null || p[0].ParameterType.IsInstanceOfType(value) || p[0].ParameterType.IsPrimitive && value.GetType().IsPrimitive;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.frame = frame;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more || c.owner.destroyed) { c.done = true; coroutines.Remove(c); return; }
			c.wait = c.routine.Current;
			WaitForSeconds w = c.wait as WaitForSeconds;
			if (w != null) c.wait = Time.time + w.seconds;
		}

		static bool Ready(Coroutine c)
		{
			if (c.frame == frame) return false;
			if (c.wait is float) return Time.time >= (float)c.wait;
			if (c.wait is Coroutine) return ((Coroutine)c.wait).done;
			// Any other yield value, WaitForEndOfFrame included, resumes on the next frame; Unity
			// resumes WaitForEndOfFrame at the end of the same frame.
			return true;
		}

		static IEnumerable<MonoBehaviour> Scripts(bool started)
		{
			foreach (GameObject g in Live())
				foreach (Component c in g.components.ToList())
				{
					MonoBehaviour m = c as MonoBehaviour;
					if (m != null && !m.destroyed && m.enabled && m.awoken && m.started == started && g.activeInHierarchy) yield return m;
				}
		}

		public static void Frame()
		{
			frame++;
			// deltaTime comes from the fixed Time.frameTime, not from measured elapsed time as in
			// Unity, so each frame advances by the same amount at a given timeScale.
			Time.deltaTime = Time.frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame();

			foreach (MonoBehaviour m in Scripts(false)) { m.started = true; Message(m, "Start"); }
			foreach (MonoBehaviour m in Scripts(true)) Message(m, "Update");

			foreach (Coroutine c in coroutines.ToList()) if (!c.done && coroutines.Contains(c) && Ready(c)) Step(c);
			foreach (Invocation i in invokes.ToList())
			{
				if (i.time > Time.time || !invokes.Contains(i) || !i.owner.gameObject.activeInHierarchy) continue;
				if (i.rate > 0) i.time += i.rate; else invokes.Remove(i);
				Call(i.owner, i.name, null);
			}

			foreach (MonoBehaviour m in Scripts(false)) { m.started = true; Message(m, "Start"); }
			// Unity runs FixedUpdate and physics before Update; here they run after Update,
			// coroutines and Invoke, so FixedUpdate sees the changes made in that frame's Update.
			float dt = Time.deltaTime;
			fixedTime += dt;
			Time.deltaTime = Time.fixedDeltaTime;
			while (fixedTime >= Time.fixedDeltaTime)
			{
				fixedTime -= Time.fixedDeltaTime;
				foreach (MonoBehaviour m in Scripts(true)) Message(m, "FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = dt;
			foreach (GameObject g in Live()) foreach (Component c in g.components.ToList()) c.Tick();
			Physics.Events();

			foreach (MonoBehaviour m in Scripts(true)) Message(m, "LateUpdate");
			Input.MouseEvents();
			GUI.BeginFrame();
			foreach (MonoBehaviour m in Scripts(true)) Message(m, "OnGUI");
			GUI.EndFrame();

			foreach (KeyValuePair<Object, float> d in destroys.ToList())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene(level);
			}
		}
	}
}
