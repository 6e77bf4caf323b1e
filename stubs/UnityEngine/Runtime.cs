// Stand-in for Unity's runtime services (UnityEngine): time, input, the immediate-mode GUI (kept as a list
// of what was drawn), the screen, PlayerPrefs, the log and Application. Not Unity: plain work only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float time;
		public static int frameCount;
		public static float deltaTime { get { return Engine.Step * timeScale; } }
		/// <summary>
		/// Always 0.02 here, and the setter drops the value, while Unity's fixedDeltaTime returns
		/// whatever was last set.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } set { } }
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.down.Contains(key); }
		public static bool GetKey(KeyCode key) { return Engine.down.Contains(key) || Engine.held.Contains(key); }
		public static bool GetKey(string name) { return GetKey(Key(name)); }
		public static bool anyKeyDown { get { return Engine.down.Count > 0; } }
		public static int touchCount { get { return Engine.touches.Count; } }
		public static Touch GetTouch(int index) { return Engine.touches[index]; }
		public static Vector3 acceleration { get { return Engine.Accel; } }
		static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name.Replace(" ", ""), true); }
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
	}

	public static class GUI
	{
		public static int depth;
		public static Color color = Color.white;

		static void Draw(string kind, Rect r, string text) { Engine.drawing.Add(new Engine.Item { Kind = kind, Rect = r, Text = text }); }

		public static bool Button(Rect r, string text) { return Pressed("button", r, text); }
		/// <summary>
		/// The style is dropped here, as in the Label overload, so no font size or alignment
		/// reaches the drawing list; Unity draws with the given style.
		/// </summary>
		public static bool Button(Rect r, string text, GUIStyle style) { return Button(r, text); }
		static bool Pressed(string kind, Rect r, string text)
		{
			Draw(kind, r, text);
			if (Engine.click is Vector2 p && r.Contains(p)) { Engine.click = null; return true; }
			return false;
		}

		public static void Label(Rect r, string text) { Draw("label", r, text); }
		public static void Label(Rect r, string text, GUIStyle style) { Label(r, text); }
		public static void DrawTexture(Rect r, Texture image) { if (image != null) Draw("texture", r, image.name); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1920 by 1080 and writable here, while Unity's Screen.width and height are
		/// read-only and follow the actual window.
		/// </summary>
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log("[log] " + message); }
		public static void LogWarning(object message) { Engine.Log("[warning] " + message); }
		public static void LogError(object message) { Engine.Log("[error] " + message); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary unless SaveFile is called; Unity keeps PlayerPrefs
		/// on disk between runs.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }

		/// <summary>The stand-in's own: one "type key value" line a key (type i, f or s).</summary>
		public static void LoadFile(string path)
		{
			foreach (var line in File.ReadAllLines(path))
			{
				var p = line.Split('\t');
				if (p.Length < 3) continue;
				if (p[0] == "i") values[p[1]] = int.Parse(p[2], CultureInfo.InvariantCulture);
				else if (p[0] == "f") values[p[1]] = float.Parse(p[2], CultureInfo.InvariantCulture);
				else values[p[1]] = p[2];
			}
		}
		public static void SaveFile(string path)
		{
			File.WriteAllLines(path, values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t" + System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
		}
	}
}
