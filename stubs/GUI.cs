// Stand-in for part of the Unity 4 engine API (UnityEngine), not Unity itself: immediate-mode GUI.
// Nothing is drawn: each call is kept for the frame (kind, rect, text), and a click or typed text
// given to the frame is handed to the control under it.
namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;

		public GUIStyle() { }

		public GUIStyle(GUIStyle other) { fontSize = other.fontSize; }
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle(), label = new GUIStyle(), textField = new GUIStyle();
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin chosen;

		/// <summary>Setting none brings back the default skin.</summary>
		public static GUISkin skin { get { return chosen ?? defaultSkin; } set { chosen = value; } }

		public static int depth;

		public static bool Button(Rect position, string text) { return Button(position, text, skin.button); }

		/// <summary>True for the first button that the frame's click lies in.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.gui.Add(("button", position, text));
			if (Engine.click == null || !position.Contains(Engine.click.Value)) return false;
			Engine.click = null;
			return true;
		}

		public static void Label(Rect position, string text, GUIStyle style) { Engine.gui.Add(("label", position, text)); }

		/// <summary>The text with what was typed for this frame appended.</summary>
		public static string TextArea(Rect position, string text, GUIStyle style)
		{
			text += Engine.typed;
			Engine.typed = "";
			Engine.gui.Add(("text area", position, text));
			return text;
		}

		public static void DrawTexture(Rect position, Texture image) { Engine.gui.Add(("texture", position, image ? image.name : "")); }
	}

	/// <summary>Editor drawing; there is no editor here, so it draws nothing.</summary>
	public static class Gizmos
	{
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
