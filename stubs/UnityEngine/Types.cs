// Stand-in for the Unity engine's value types and services: vectors, time, screen, input, scenes,
// PlayerPrefs kept in a file, Resources read from a folder beside the program, and GUI labels that
// are recorded rather than drawn. Only the members the game, the player and the tests call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this(x, y, 0) {
		}

		public float magnitude {
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public Vector3 normalized {
			get { return magnitude > 0 ? this * (1 / magnitude) : this; }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator - (Vector3 a) {
			return new Vector3(-a.x, -a.y, -a.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public override string ToString () {
			return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color black = new Color { a = 1 };
	}

	public struct Bounds {
		public Vector3 size;
	}

	public static class Random {
		static readonly System.Random _random = new System.Random();

		public static float Range (float min, float max) {
			// NextDouble never reaches 1, so max is never returned, whereas Unity's float Range
			// can return max.
			return min + (float)_random.NextDouble() * (max - min);
		}

		/// <summary>The max is excluded.</summary>
		public static int Range (int min, int max) {
			return _random.Next(min, max);
		}
	}

	/// <summary>One frame is 1/60 s; deltaTime is that times timeScale.</summary>
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		internal static double now;
	}

	public static class Screen {
		/// <summary>
		/// The screen is fixed at 800 by 1280 here, whereas Unity reports the real screen.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 1280; } }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		/// <summary>True in the frame after the player's key command.</summary>
		public static bool GetKeyDown (KeyCode key) {
			return Engine.keyDown == key;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	public static class WWW {
		public static string EscapeURL (string s) {
			return WebUtility.UrlEncode(s);
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		public static string persistentDataPath {
			get { return Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "data")).FullName; }
		}

		/// <summary>The scene loads at the end of the frame.</summary>
		public static void LoadLevel (int index) {
			Engine.pendingLoad = index;
		}

		public static void OpenURL (string url) {
			// The address is printed, not opened as Unity would open it.
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit () {
			// This only prints and sets a flag, whereas Unity would close the app.
			Console.WriteLine("Quit");
			Engine.HasQuit = true;
		}
	}

	/// <summary>Kept in a file in persistentDataPath, written on each set.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> _values = new Dictionary<string, int>();

		static string FilePath {
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		internal static void Load () {
			_values.Clear();
			if (File.Exists(FilePath))
				foreach (string[] pair in File.ReadAllLines(FilePath).Select(l => l.Split('=')))
					_values[pair[0]] = int.Parse(pair[1]);
		}

		public static int GetInt (string key, int defaultValue = 0) {
			return _values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			_values[key] = value;
			Save();
		}

		public static void DeleteAll () {
			_values.Clear();
			Save();
		}

		static void Save () {
			File.WriteAllLines(FilePath, _values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources {
		/// <summary>The file under Resources/ beside the program whose name without extension is path.</summary>
		public static Object Load (string path, Type systemTypeInstance) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == path) : null;
			if (file == null)
				return null;
			if (systemTypeInstance == typeof(GUISkin))
				return new GUISkin(File.ReadAllLines(file));
			// Any type but GUISkin gets a TextAsset of the file's text here, whereas Unity loads
			// an asset of the type asked for.
			return new TextAsset(File.ReadAllText(file));
		}

		public static T Load<T> (string path) where T : Object {
			return (T)Load(path, typeof(T));
		}
	}

	public class TextAsset : Object {
		public string text { get; private set; }

		internal TextAsset (string text) {
			this.text = text;
		}
	}

	/// <summary>Read from a file of one style a line: its name and font size.</summary>
	public class GUISkin : Object {
		readonly Dictionary<string, GUIStyle> _styles = new Dictionary<string, GUIStyle>();

		internal GUISkin (string[] lines) {
			foreach (string[] words in lines.Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)).Where(w => w.Length == 2))
				_styles[words[0]] = new GUIStyle { name = words[0], fontSize = int.Parse(words[1]) };
		}

		public GUIStyle GetStyle (string styleName) {
			if (!_styles.TryGetValue(styleName, out GUIStyle style))
				throw new ArgumentException("GUISkin has no style " + styleName);
			return style;
		}
	}

	public class GUIStyle {
		public string name;
		public int fontSize;

		public Vector2 CalcSize (GUIContent content) {
			// The size is estimated from character count and font size, whereas Unity measures the
			// text with the style's font.
			return new Vector2(content.text.Length * fontSize * 0.6f, fontSize * 1.2f);
		}
	}

	public class GUIContent {
		public string text;

		public GUIContent (string text) {
			this.text = text;
		}
	}

	public static class GUI {
		/// <summary>Records the text and its rectangle for this frame's screen.</summary>
		public static void Label (Rect position, GUIContent content, GUIStyle style) {
			// The style is ignored here, whereas Unity draws with it.
			Engine.labels.Add(new KeyValuePair<string, Rect>(content.text, position));
		}
	}
}
