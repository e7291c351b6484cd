// Stand-in for the Unity engine (not Unity's code): the immediate-mode GUI, which keeps what each
// frame drew and answers the frame's left click, and its skins and textures.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, Italic }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Font : Object { }

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState (), active = new GUIStyleState ();
		public int fontSize;
		public FontStyle fontStyle;
		public Font font;
	}

	/// <summary>A skin whose button and label backgrounds are blank 100 × 50 textures.</summary>
	public class GUISkin : Object
	{
		public GUIStyle button = Blank (), label = Blank ();

		static GUIStyle Blank ()
		{
			GUIStyle s = new GUIStyle ();
			s.normal.background = new Texture2D (100, 50) { name = "blank" };
			s.active.background = new Texture2D (100, 50) { name = "blank" };
			return s;
		}
	}

	public static class GUI
	{
		/// <summary>One thing drawn: its kind (Button, Label, Texture), rect and texture, skin or text.</summary>
		public struct Drawing
		{
			public string kind, what;
			public Rect rect;
			public override string ToString () { return kind + " " + rect + " " + what; }
		}

		/// <summary>What the last frame drew, in order (host).</summary>
		public static readonly List<Drawing> drawn = new List<Drawing> ();
		public static bool enabled = true;
		public static GUISkin skin;
		public static int depth;
		static bool clickUsed;

		internal static void BeginFrame ()
		{
			drawn.Clear ();
			clickUsed = false;
		}

		static void Draw (string kind, Rect rect, string what) { drawn.Add (new Drawing { kind = kind, rect = rect, what = what }); }

		/// <summary>True when this frame's left click falls in the rect while enabled; one button takes a click.</summary>
		public static bool Button (Rect position, string text)
		{
			Draw ("Button", position, (skin == null ? "" : skin.name) + text);
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			if (!enabled || clickUsed || !Input.GetMouseButtonDown (0) || x < position.x || y < position.y || x >= position.x + position.width || y >= position.y + position.height)
				return false;
			clickUsed = true;
			return true;
		}

		public static void Label (Rect position, string text) { Draw ("Label", position, text); }
		public static void DrawTexture (Rect position, Texture image) { Draw ("Texture", position, image == null ? "null" : image.name); }
		public static void DrawTextureWithTexCoords (Rect position, Texture image, Rect texCoords) { DrawTexture (position, image); }
	}
}
