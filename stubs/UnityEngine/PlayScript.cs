// Stand-in for Unity's engine: the headless player. It starts a scene, then plays a script of input, one
// command a line (wait, press, hold, mouse, click, screen, scene, inspect, set), and prints what it is asked.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayScript
	{
		public static void Run(int scene, int seed, string script)
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Engine.Start(scene, seed);
			Engine.Frame();
			foreach (string raw in script.Split('\n'))
			{
				string line = raw.Split('#')[0].Trim();
				if (line.Length == 0) continue;
				string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				string rest = line.Substring(words[0].Length).Trim();
				try { Command(words, rest); }
				catch (FormatException) { Console.Error.WriteLine("Bad command: " + line); }
				catch (IndexOutOfRangeException) { Console.Error.WriteLine("Bad command: " + line); }
			}
		}

		static void Frames(float seconds)
		{
			for (int i = Math.Max(1, (int)Math.Round(seconds * 60)); i > 0; i--) Engine.Frame();
		}

		static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		static void Command(string[] words, string rest)
		{
			switch (words[0])
			{
				case "wait": Frames(Number(rest)); break;
				case "press": Input.SetKey(rest, true); Engine.Frame(); Input.SetKey(rest, false); Engine.Frame(); break;
				case "hold":
					string key = rest.Substring(0, rest.LastIndexOf(' '));
					Input.SetKey(key, true);
					Frames(Number(words[words.Length - 1]));
					Input.SetKey(key, false);
					Engine.Frame();
					break;
				case "mouse": Input.MoveMouse(Number(words[1]), Number(words[2])); break;
				case "click": Click(words, rest); break;
				case "screen": foreach (GUI.Control c in GUI.drawn) Console.WriteLine(c); break;
				case "scene": foreach (GameObject g in Engine.Live().Where(g => g.transform.parent == null)) Print(g.transform, ""); break;
				case "inspect": Inspect(rest); break;
				case "set": Set(words); break;
				default: Console.Error.WriteLine("Unknown command: " + words[0]); break;
			}
		}

		static void Click(string[] words, string text)
		{
			float x, y;
			if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				y = Screen.height - y;
			else
			{
				GUI.Control c = GUI.drawn.FirstOrDefault(d => d.text == text && d.kind != "Box" && d.kind != "DrawTexture") ?? GUI.drawn.FirstOrDefault(d => d.text == text);
				if (c == null) { Console.Error.WriteLine("No control drawn with the text: " + text); return; }
				x = c.rect.center.x;
				y = c.rect.center.y;
			}
			Input.MoveMouse(x, Screen.height - y);
			Input.SetKey("mouse 0", true);
			Engine.Frame();
			Input.SetKey("mouse 0", false);
			GUI.Click(x, y);
			Engine.Frame();
		}

		static void Print(Transform t, string indent)
		{
			if (!t.gameObject.activeInHierarchy) return;
			Console.WriteLine(indent + t.name + " [" + t.gameObject.tag + "] " + t.position);
			foreach (Transform c in t) Print(c, indent + "  ");
		}

		static GameObject Named(string name)
		{
			GameObject g = Engine.objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
			if (g == null) Console.Error.WriteLine("No object named: " + name);
			return g;
		}

		static MemberInfo[] Members(Component c)
		{
			bool engine = !(c is MonoBehaviour);
			return c.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public)
				.Where(m => m is FieldInfo || (engine && m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters().Length == 0))
				.Where(m => m.DeclaringType != typeof(Object) && m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(MonoBehaviour)).ToArray();
		}

		static object Value(MemberInfo m, Component c)
		{
			return m is FieldInfo ? ((FieldInfo)m).GetValue(c) : ((PropertyInfo)m).GetValue(c);
		}

		static string Format(object v)
		{
			if (v is Object) return (Object)v == null ? "null" : ((Object)v).name;
			if (v == null) return "null";
			if (v is float) return ((float)v).ToString("0.###");
			if (v is IList) return "[" + string.Join(", ", ((IList)v).Cast<object>().Select(Format)) + "]";
			return v.ToString().Replace("\n", "\\n");
		}

		static void Inspect(string name)
		{
			GameObject g = Named(name);
			if (g == null) return;
			Console.WriteLine(g.name + " [" + g.tag + "] active " + g.activeInHierarchy);
			foreach (Component c in g.components)
			{
				Console.WriteLine("  " + c.GetType().Name);
				foreach (MemberInfo m in Members(c))
				{
					string text;
					try { text = Format(Value(m, c)); }
					catch (Exception) { continue; }
					Console.WriteLine("    " + m.Name + " = " + text);
				}
			}
		}

		static object Parse(string s, Type type)
		{
			if (type == typeof(string)) return s;
			if (type == typeof(int)) return int.Parse(s, CultureInfo.InvariantCulture);
			if (type == typeof(float)) return Number(s);
			if (type == typeof(bool)) return bool.Parse(s);
			if (type.IsEnum) return Enum.Parse(type, s);
			if (type == typeof(Vector3)) { float[] p = s.Trim('(', ')').Split(',').Select(Number).ToArray(); return new Vector3(p[0], p[1], p[2]); }
			throw new FormatException();
		}

		static void Set(string[] words)
		{
			int at = Array.FindIndex(words, 2, w => w.Contains("."));
			GameObject g = Named(string.Join(" ", words.Skip(1).Take(at - 1)));
			if (g == null) return;
			string[] path = words[at].Split('.');
			string value = string.Join(" ", words.Skip(at + 1));
			Component c = g.components.FirstOrDefault(x => x.GetType().Name == path[0]);
			MemberInfo m = c == null ? null : Members(c).FirstOrDefault(x => x.Name == path[1]);
			if (m is FieldInfo) ((FieldInfo)m).SetValue(c, Parse(value, ((FieldInfo)m).FieldType));
			else if (m is PropertyInfo && ((PropertyInfo)m).CanWrite) ((PropertyInfo)m).SetValue(c, Parse(value, ((PropertyInfo)m).PropertyType));
			else Console.Error.WriteLine("No field " + words[at] + " on " + g.name);
		}
	}
}
