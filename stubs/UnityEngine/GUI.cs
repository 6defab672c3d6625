// Stand-in for Unity's immediate-mode GUI: every call of a frame's OnGUI is recorded (the screen the host
// prints), and a button returns true in the frame in which the host's tap lands inside it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState ();
		public int fontSize;
		public FontStyle fontStyle;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle { name = "button" }, label = new GUIStyle { name = "label" };
		public GUIStyle[] customStyles = new GUIStyle[0];
		internal static GUISkin Placeholder (string name)
		{
			GUISkin s = new GUISkin { name = name, customStyles = new GUIStyle[32] };
			for (int i = 0; i < s.customStyles.Length; i++) s.customStyles [i] = new GUIStyle { name = name + "[" + i + "]" };
			return s;
		}
	}

	internal class GUIContent
	{
		public string text = "";
		public Texture image;
		public GUIContent (string text) { this.text = text; }
		public GUIContent (Texture image) { this.image = image; }
	}

	// One recorded GUI call of the last frame.
	public class GUIRecord
	{
		public string kind, text, style, texture;
		public Rect rect;
		public int depth;
		public override string ToString ()
		{
			string s = kind + " " + rect;
			if (!string.IsNullOrEmpty (text)) s += " \"" + text + "\"";
			if (!string.IsNullOrEmpty (style)) s += " style=" + style;
			if (!string.IsNullOrEmpty (texture)) s += " texture=" + texture;
			return s;
		}
	}

	public static class GUI
	{
		static readonly Stack<Vector2> groups = new Stack<Vector2> ();
		static GUISkin defaultSkin = new GUISkin { name = "default" };
		public static int depth;
		public static GUISkin skin { get { return defaultSkin; } set { defaultSkin = value ?? new GUISkin { name = "default" }; } }

		internal static void BeginFrame () { groups.Clear (); depth = 0; }
		static Rect Screen (Rect r)
		{
			Vector2 o = groups.Count > 0 ? groups.Peek () : new Vector2 (0, 0);
			return new Rect (r.x + o.x, r.y + o.y, r.width, r.height);
		}
		static void Record (string kind, Rect r, string text, GUIStyle style, Texture tex)
		{
			Engine.gui.Add (new GUIRecord {
				kind = kind, rect = Screen (r), text = text, style = style == null ? null : style.name,
				texture = tex != null ? tex.name : style != null && style.normal.background != null ? style.normal.background.name : null,
				depth = depth
			});
		}

		/// <summary>
		/// Only shifts later calls by the group's corner; Unity also clips to the group, which this
		/// stub neither hides nor keeps from taps.
		/// </summary>
		public static void BeginGroup (Rect r) { Rect s = Screen (r); groups.Push (new Vector2 (s.x, s.y)); }
		public static void EndGroup () { if (groups.Count > 0) groups.Pop (); }

		public static bool Button (Rect r, string text) { return Button (r, new GUIContent (text), skin.button); }
		public static bool Button (Rect r, Texture image) { return Button (r, new GUIContent (image), skin.button); }
		public static bool Button (Rect r, string text, GUIStyle style) { return Button (r, new GUIContent (text), style); }
		public static bool Button (Rect r, Texture image, GUIStyle style) { return Button (r, new GUIContent (image), style); }
		static bool Button (Rect r, GUIContent content, GUIStyle style)
		{
			Record ("button", r, content.text, style, content.image);
			return Engine.TapInside (Screen (r));
		}

		public static void Label (Rect r, string text) { Label (r, new GUIContent (text), skin.label); }
		public static void Label (Rect r, Texture image) { Label (r, new GUIContent (image), skin.label); }
		public static void Label (Rect r, string text, GUIStyle style) { Label (r, new GUIContent (text), style); }
		public static void Label (Rect r, Texture image, GUIStyle style) { Label (r, new GUIContent (image), style); }
		static void Label (Rect r, GUIContent content, GUIStyle style) { Record ("label", r, content.text, style, content.image); }


		public static void DrawTexture (Rect r, Texture image) { Record ("texture", r, null, null, image); }
		/// <summary>
		/// These three ignore mode, blending and aspect and record the same as the plain call;
		/// Unity fits the image by them.
		/// </summary>
		public static void DrawTexture (Rect r, Texture image, ScaleMode mode) { DrawTexture (r, image); }
		public static void DrawTexture (Rect r, Texture image, ScaleMode mode, bool alphaBlend) { DrawTexture (r, image); }
		public static void DrawTexture (Rect r, Texture image, ScaleMode mode, bool alphaBlend, float aspect) { DrawTexture (r, image); }
	}
}
