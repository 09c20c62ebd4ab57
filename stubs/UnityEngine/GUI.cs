// Stand-in for Unity's engine: immediate-mode GUI. Each control is recorded for the frame (kind, text or
// texture, rect on the screen); a click from the headless player makes the first button under it return true
// when the mouse goes up.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle { }

	public class Texture : Object
	{
		/// <summary>
		/// Every texture reports a fixed 64 by 64 size here, whereas Unity gives the real pixel
		/// size of the image.
		/// </summary>
		public int width = 64, height = 64;
	}

	public class MovieTexture : Texture
	{
		public bool loop, isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class Event
	{
		/// <summary>
		/// A new Event is made on each read here, whereas Unity returns the one event being
		/// processed.
		/// </summary>
		public static Event current { get { return new Event(); } }
		public Vector2 mousePosition { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) - GUI.Offset; } }
	}

	public static class GUI
	{
		public class Control
		{
			public string kind, text;
			public Rect rect;
			public override string ToString() { return kind + " \"" + (text ?? "").Replace("\n", "\\n") + "\" " + rect; }
		}

		public static List<Control> drawn = new List<Control>();
		static List<Control> drawing = new List<Control>();
		static Stack<Vector2> offsets = new Stack<Vector2>();
		static Stack<Rect> clips = new Stack<Rect>();
		static Vector2? click;
		public static Color color = Color.white;
		public static int depth;

		internal static Vector2 Offset { get { return offsets.Count == 0 ? Vector2.zero : offsets.Peek(); } }

		internal static void Reset() { drawn.Clear(); drawing.Clear(); offsets.Clear(); clips.Clear(); click = null; }
		internal static void BeginFrame() { drawing = new List<Control>(); offsets.Clear(); clips.Clear(); }
		internal static void EndFrame() { drawn = drawing; click = null; }
		public static void Click(float x, float y) { click = new Vector2(x, y); }

		static Rect Record(string kind, string text, Rect position)
		{
			Rect r = Clip(new Rect(position.x + Offset.x, position.y + Offset.y, position.width, position.height));
			if (r.width > 0 && r.height > 0) drawing.Add(new Control { kind = kind, text = text, rect = r });
			return r;
		}

		static Rect Clip(Rect r)
		{
			if (clips.Count == 0) return r;
			Rect c = clips.Peek();
			float x = System.Math.Max(r.x, c.x), y = System.Math.Max(r.y, c.y);
			return new Rect(x, y, System.Math.Min(r.x + r.width, c.x + c.width) - x, System.Math.Min(r.y + r.height, c.y + c.height) - y);
		}

		static void Push(Rect position, Vector2 scroll)
		{
			Rect r = new Rect(position.x + Offset.x, position.y + Offset.y, position.width, position.height);
			clips.Push(Clip(r));
			offsets.Push(new Vector2(r.x, r.y) - scroll);
		}

		static string Name(Texture t) { return t == null ? "null" : t.name; }

		static bool Clicked(Rect r)
		{
			if (click == null || !r.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		public static bool Button(Rect position, string text, GUIStyle style) { return Clicked(Record("Button", text, position)); }
		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Clicked(Record("Button", Name(image), position)); }
		public static bool Button(Rect position, Texture image) { return Button(position, image, null); }

		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", text, position); }
		public static void Box(Rect position, string text) { Box(position, text, null); }
		public static void Box(Rect position, Texture image, GUIStyle style) { Record("Box", Name(image), position); }
		public static void Box(Rect position, Texture image) { Box(position, image, null); }

		public static void DrawTexture(Rect position, Texture image) { Record("DrawTexture", Name(image), position); }
		/// <summary>
		/// The scale mode and blend flag are ignored here; Unity uses the mode to fit the image in
		/// the rect.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image); }

		public static int Toolbar(Rect position, int selected, string[] texts, GUIStyle style)
		{
			return SelectionGrid(position, selected, texts, texts.Length, style, "Toolbar");
		}

		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount, GUIStyle style)
		{
			return SelectionGrid(position, selected, texts, xCount, style, "SelectionGrid");
		}

		static int SelectionGrid(Rect position, int selected, string[] texts, int xCount, GUIStyle style, string kind)
		{
			int rows = (texts.Length + xCount - 1) / xCount;
			float w = position.width / xCount, h = position.height / rows;
			for (int i = 0; i < texts.Length; i++)
				if (Clicked(Record(kind, texts[i], new Rect(position.x + i % xCount * w, position.y + i / xCount * h, w, h)))) selected = i;
			return selected;
		}

		public static void BeginGroup(Rect position) { Push(position, Vector2.zero); }
		public static void EndGroup() { offsets.Pop(); clips.Pop(); }

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			Push(position, scrollPosition);
			// The scroll position comes back unchanged and no scrollbars are drawn or dragged,
			// unlike Unity, which returns the position after user input.
			return scrollPosition;
		}
		public static void EndScrollView() { offsets.Pop(); clips.Pop(); }
	}
}
