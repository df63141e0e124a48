// Stand-in for Unity's immediate-mode GUI (GUI, GUISkin, GUIStyle), Gizmos and GL. Nothing is rendered: every
// call of a frame is recorded with its place on the screen after GUI.matrix, for the host to print, and the
// host's click of the frame makes the first enabled button under it return true.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIRecord
	{
		public string kind, text, style, texture;
		public Rect rect;
		public bool enabled;
	}

	public static class GUI
	{
		static GUISkin current;
		static readonly GUISkin builtin = new GUISkin();
		static List<GUIRecord> records = new List<GUIRecord>();
		internal static Vector2? nextClick;
		static Vector2? click;

		public static GUISkin skin { get => current ?? builtin; set => current = value; }
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static bool enabled = true;
		public static Color color = Color.white;
		public static int depth;

		// Each script's OnGUI starts from the default state, as in Unity.
		internal static void ResetState()
		{
			current = null;
			matrix = Matrix4x4.identity;
			enabled = true;
			color = Color.white;
		}

		internal static void BeginFrame()
		{
			records = new List<GUIRecord>();
			click = nextClick;
			nextClick = null;
		}

		internal static List<GUIRecord> EndFrame() => records;

		static GUIRecord Record(string kind, Rect r, string text, GUIStyle style, Texture image)
		{
			var record = new GUIRecord
			{
				kind = kind, text = text, style = style?.name, texture = image == null ? null : image.name, enabled = enabled,
				rect = new Rect(r.x * matrix.m00, r.y * matrix.m11, r.width * matrix.m00, r.height * matrix.m11),
			};
			records.Add(record);
			return record;
		}

		static bool Press(GUIRecord button)
		{
			if (!button.enabled || click == null || !button.rect.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		public static bool Button(Rect position, string text) => Button(position, text, skin.button);
		public static bool Button(Rect position, string text, GUIStyle style) => Press(Record("button", position, text, style, null));
		public static bool Button(Rect position, Texture image) => Press(Record("button", position, "", skin.button, image));
		public static void Label(Rect position, string text) => Label(position, text, skin.label);
		public static void Label(Rect position, string text, GUIStyle style) => Record("label", position, text, style, null);
		public static void DrawTexture(Rect position, Texture image) => Record("texture", position, "", null, image);
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle label = new GUIStyle { name = "label" };
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUIStyle GetStyle(string styleName)
		{
			if (styleName == "button") return button;
			if (styleName == "label") return label;
			if (!styles.TryGetValue(styleName, out GUIStyle style)) styles[styleName] = style = new GUIStyle { name = styleName };
			return style;
		}
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public static implicit operator GUIStyle(string str) => GUI.skin.GetStyle(str);
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public enum TextAnchor { UpperCenter, MiddleCenter }

	// Gizmos are drawn when the host asks for them (the editor's scene view), each call recorded as a line of text.
	public static class Gizmos
	{
		internal static List<string> records = new List<string>();
		public static Color color = Color.white;
		static string Tint => $"rgba({color.r:0.#}, {color.g:0.#}, {color.b:0.#}, {color.a:0.#})";
		public static void DrawIcon(Vector3 center, string name) => records.Add($"icon {name} at {center}");
		public static void DrawLine(Vector3 from, Vector3 to) => records.Add($"line {Tint} from {from} to {to}");
		public static void DrawSphere(Vector3 center, float radius) => records.Add($"sphere {Tint} at {center} radius {radius}");
	}

	public static class GL
	{
		// Nothing is rendered here, so there is no buffer to clear.
		public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
	}
}
