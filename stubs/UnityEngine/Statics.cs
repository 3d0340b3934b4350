// Stand-in for the Unity engine (UnityEngine): not Unity, a plain replacement that lets the game's
// scripts run here. Time, input, screen, application, preferences and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode {
		Escape
	}

	public enum TouchPhase {
		Began, Moved, Stationary, Ended, Canceled
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		internal static List<Touch> touches = new List<Touch>();
		internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static bool mouseDown;

		public static Vector3 mousePosition { get; internal set; }

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetKeyUp(KeyCode key) {
			return keysUp.Contains(key);
		}

		public static bool GetMouseButtonDown(int button) {
			// Only the left button, 0, is ever down here, while Unity also reports buttons 1 and
			// 2.
			return button == 0 && mouseDown;
		}

		internal static void clear() {
			touches.Clear();
			keysUp.Clear();
			mouseDown = false;
		}
	}

	public static class Screen {
		/// <summary>
		/// The screen here is always 480 by 800 pixels, while Unity reports the real display.
		/// </summary>
		public static int width { get { return 480; } }

		public static int height { get { return 800; } }
	}

	public static class Application {
		/// <summary>The level is loaded at the end of the frame.</summary>
		public static void LoadLevel(string name) {
			Engine.levelToLoad = name;
		}

		public static void Quit() {
			Engine.quit = true;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) {
			return values.ContainsKey(key);
		}

		public static int GetInt(string key) {
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static string GetString(string key) {
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetString(string key, string value) {
			values[key] = value;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.WriteLine("Error: " + message);
		}
	}
}
