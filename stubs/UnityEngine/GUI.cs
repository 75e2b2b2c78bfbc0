// Stand-in for the Unity engine: immediate-mode GUI. Nothing is drawn; the labels and boxes of
// the last repaint are kept for Engine's dump, and a button answers a mouse-up inside it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public TextAnchor alignment = TextAnchor.UpperLeft;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public Font font;
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle s;
			if (!styles.TryGetValue(styleName, out s)) {
				s = new GUIStyle();
				styles[styleName] = s;
			}
			return s;
		}

	}

	public static class GUI
	{
		internal static GUISkin default_skin = new GUISkin();
		// "label|box|button <text>" drawn in the current / last completed repaint.
		internal static List<string> drawn = new List<string>();
		internal static List<string> last_drawn = new List<string>();

		public static GUISkin skin { get { return default_skin; } }

		static bool Repaint { get { return Event.cur != null && Event.cur.type == EventType.Repaint; } }

		static void Drawn(string kind, string text)
		{
			if (Repaint)
				drawn.Add(kind + " \"" + Engine.Escape(text) + "\"");
		}

		public static void Label(Rect position, string text, GUIStyle style) { Drawn("label", text); }
		public static void Box(Rect position, string text) { Drawn("box", text); }
		public static void DrawTexture(Rect position, Texture image) { }

		public static bool Button(Rect position, string text)
		{
			Drawn("button", text);
			Event e = Event.cur;
			return e != null && e.type == EventType.MouseUp && position.Contains(e.mousePosition);
		}
	}
}
