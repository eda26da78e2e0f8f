// Stand-in for Unity's engine, not the real thing: immediate-mode GUI that records what each frame drew.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Blank placeholder art: only a name.</summary>
	public class Texture : Object { public Texture(string name) { this.name = name; } }

	public class AudioClip : Object { }

	public class AnimationClip : Object { }

	public class GUIStyleState { public Color textColor = new Color(0, 0, 0, 1); }

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin { public GUIStyle label = new GUIStyle(); }

	public static class GUI
	{
		internal static Vector2? click;
		internal static readonly List<string> drawn = new List<string>();
		internal static readonly List<Rect> places = new List<Rect>();

		/// <summary>The texture names and label texts drawn by this frame's OnGUI calls.</summary>
		public static IReadOnlyList<string> Drawn => drawn;
		/// <summary>Where each of Drawn was drawn.</summary>
		public static IReadOnlyList<Rect> DrawnAt => places;
		public static Color color = new Color(1, 1, 1, 1);
		public static GUISkin skin { get; } = new GUISkin();

		public static void DrawTexture(Rect position, Texture image) { Draw(image?.name, position); }

		public static void Label(Rect position, string text, GUIStyle style) { Draw("\"" + text + "\"", position); }

		static void Draw(string what, Rect position)
		{
			drawn.Add(what);
			places.Add(position);
		}

		/// <summary>True when this frame's click lies in the rect.</summary>
		public static bool Button(Rect position, string text, GUIStyle style) =>
			click is Vector2 c && position.Contains(c.x, c.y);

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			DrawTexture(position, image);
			return Button(position, "", style);
		}
	}
}
