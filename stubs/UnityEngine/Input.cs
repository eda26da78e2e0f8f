// Stand-in for Unity's engine, not the real thing: touch, key and click input that the host feeds in, and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { E, P }

	public struct Touch
	{
		/// <summary>Pixels from the bottom-left of the screen.</summary>
		public Vector2 position;
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();
		static KeyCode? keyDown;

		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		/// <summary>Follows the finger, as on a phone: it stays where the last finger went down.</summary>
		public static Vector3 mousePosition { get; private set; }
		public static bool GetKeyDown(KeyCode key) => keyDown == key;

		/// <summary>Host: a finger goes down at x, y and stays down until Release.</summary>
		public static void Press(float x, float y)
		{
			touches.Add(new Touch { position = new Vector2(x, y) });
			mousePosition = new Vector3(x, y, 0);
		}

		/// <summary>Host: every finger lifts.</summary>
		public static void Release() { touches.Clear(); }

		/// <summary>Host: the key goes down in the next frame.</summary>
		public static void Key(KeyCode key) { keyDown = key; }

		/// <summary>Host: a GUI click at x, y (from the bottom-left) in the next frame.</summary>
		public static void Click(float x, float y) { GUI.click = new Vector2(x, Screen.height - y); }

		internal static void EndFrame()
		{
			keyDown = null;
			GUI.click = null;
		}
	}

	/// <summary>Kept in a key=value text file named by PLAYERPREFS_PATH (default PlayerPrefs.txt in the working folder).</summary>
	public static class PlayerPrefs
	{
		static string loadedPath;
		static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>(StringComparer.Ordinal);

		static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt";

		/// <summary>Every saved key and value, for the host's show.</summary>
		public static IDictionary<string, int> All { get { Load(); return values; } }

		static void Load()
		{
			if (loadedPath == path)
				return;
			loadedPath = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
					if (line.Split('=') is [string key, string value] && int.TryParse(value, out int number))
						values[key] = number;
		}

		static void Save() { File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value)); }

		public static bool HasKey(string key) { Load(); return values.ContainsKey(key); }
		public static int GetInt(string key) { Load(); return values.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { Load(); values[key] = value; Save(); }
		public static void DeleteAll() { Load(); values.Clear(); Save(); }
	}
}
