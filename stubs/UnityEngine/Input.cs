// Stand-in for Unity's engine: input as the headless player gives it (keys, mouse buttons, mouse position,
// Unity's default buttons and axes), and the OnMouseOver/OnMouseExit/OnMouseDown messages.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Tab, Escape }

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static List<KeyValuePair<string, bool>> queued = new List<KeyValuePair<string, bool>>();
		static Vector3 mouse, lastMouse, mouseDelta;
		static GameObject hovered;

		internal static void Reset()
		{
			held.Clear(); down.Clear(); up.Clear(); queued.Clear();
			mouse = lastMouse = mouseDelta = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			mouseDelta = Vector3.zero;
			hovered = null;
		}

		public static void SetKey(string key, bool isDown) { queued.Add(new KeyValuePair<string, bool>(key, isDown)); }
		public static void MoveMouse(float x, float y) { mouse = new Vector3(x, y, 0); }

		internal static void NextFrame()
		{
			down.Clear();
			up.Clear();
			foreach (KeyValuePair<string, bool> k in queued)
			{
				if (k.Value && held.Add(k.Key)) down.Add(k.Key);
				if (!k.Value && held.Remove(k.Key)) up.Add(k.Key);
			}
			queued.Clear();
			mouseDelta = mouse - lastMouse;
			lastMouse = mouse;
		}

		public static Vector3 mousePosition { get { return mouse; } }

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyUp(string name) { return up.Contains(name); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(key.ToString().ToLower()); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse " + button); }

		static string[] Keys(string button)
		{
			if (button == "Fire1") return new[] { "mouse 0", "left ctrl" };
			if (button == "Fire2") return new[] { "mouse 1", "left alt" };
			if (button == "Jump") return new[] { "space" };
			return new[] { button };
		}

		static bool Any(string button, HashSet<string> set)
		{
			foreach (string k in Keys(button)) if (set.Contains(k)) return true;
			return false;
		}

		public static bool GetButtonDown(string buttonName) { return Any(buttonName, down); }
		public static bool GetButtonUp(string buttonName) { return Any(buttonName, up); }

		public static float GetAxis(string axisName)
		{
			// These axes jump straight to -1, 0 or 1 from the WASD keys only; Unity's default axes
			// also read the arrow keys and ease toward the target value.
			if (axisName == "Horizontal") return (GetKey("d") ? 1 : 0) - (GetKey("a") ? 1 : 0);
			if (axisName == "Vertical") return (GetKey("w") ? 1 : 0) - (GetKey("s") ? 1 : 0);
			// Raw mouse movement in pixels is returned here, without the sensitivity scale Unity
			// applies.
			if (axisName == "Mouse X") return mouseDelta.x;
			if (axisName == "Mouse Y") return mouseDelta.y;
			return 0;
		}

		internal static void MouseEvents()
		{
			Camera cam = Camera.main;
			GameObject over = null;
			RaycastHit hit;
			if (cam != null)
			{
				Ray ray = cam.ScreenPointToRay(mouse);
				if (Physics.Raycast(ray.origin, ray.direction, cam.farClipPlane, out hit)) over = hit.collider.gameObject;
			}
			if (hovered != null && hovered != over) hovered.SendMessage("OnMouseExit", null, SendMessageOptions.DontRequireReceiver);
			hovered = over;
			if (over == null) return;
			over.SendMessage("OnMouseOver", null, SendMessageOptions.DontRequireReceiver);
			if (GetMouseButtonDown(0)) over.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
