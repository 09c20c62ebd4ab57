// Stand-in for Unity's engine: Time, Screen, Application, PlayerPrefs, Resources and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal const float frameTime = 1f / 60f;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen, showCursor, lockCursor;
		/// <summary>
		/// Fixed at 1920 by 1080 in this stub, unlike Unity, which reports the display's current
		/// resolution.
		/// </summary>
		public static Resolution currentResolution { get { return new Resolution { width = 1920, height = 1080 }; } }

		internal static void Reset() { width = 1024; height = 768; fullScreen = false; showCursor = true; lockCursor = false; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();

		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; } }

		internal static void Reload()
		{
			values.Clear();
			if (!File.Exists(Path)) return;
			foreach (string line in File.ReadAllLines(Path))
			{
				int i = line.IndexOf('=');
				if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
			}
		}

		public static int GetInt(string key) { string v; int n; return values.TryGetValue(key, out v) && int.TryParse(v, out n) ? n : 0; }

		public static void SetInt(string key, int value)
		{
			string old;
			if (values.TryGetValue(key, out old) && old == value.ToString()) return;
			values[key] = value.ToString();
			File.WriteAllLines(Path, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { Object o; return Engine.resources.TryGetValue(path, out o) ? o : null; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which shows the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}
}
