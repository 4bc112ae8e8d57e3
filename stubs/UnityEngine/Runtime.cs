// Stand-in for Unity's engine (not Unity's code): time, input, scenes, logging, saved preferences
// and the attributes the game's scripts carry.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		internal static double now;
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)now; } }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Ended }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Set by the input loop (Engine.Do): keys and touches hold for one frame.</summary>
	public static class Input {
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static float GetAxis (string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}
		public static bool GetKeyDown (KeyCode key) { return keys.Contains(key); }
	}

	public static class Application {
		internal static Dictionary<string, Action> levels = new Dictionary<string, Action>();

		/// <summary>Names the builder that LoadLevel runs for a scene, as Unity's build settings list scenes.</summary>
		public static void RegisterLevel (string name, Action builder) { levels[name] = builder; }

		/// <summary>After the current frame, or at once outside one, the scene is replaced.</summary>
		public static void LoadLevel (string name) {
			Engine.pendingLevel = name;
			if (!Engine.inFrame) Engine.LoadPending();
		}

		public static void OpenURL (string url) { Console.WriteLine("open: " + url); }
		public static void Quit () { Engine.quit = true; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	/// <summary>Kept in memory; Save writes them to playerprefs.txt, read back at the first call of a run.</summary>
	public static class PlayerPrefs {
		const string File = "playerprefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int>();
					if (System.IO.File.Exists(File)) {
						foreach (string line in System.IO.File.ReadAllLines(File)) {
							int cut = line.LastIndexOf('=');
							values[line.Substring(0, cut)] = int.Parse(line.Substring(cut + 1));
						}
					}
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue) {
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}
		public static void SetInt (string key, int value) { Values[key] = value; }
		public static void DeleteAll () { Values.Clear(); }

		public static void Save () {
			var lines = new List<string>();
			foreach (var pair in Values) lines.Add(pair.Key + "=" + pair.Value);
			System.IO.File.WriteAllLines(File, lines);
		}
	}

	public class ExecuteInEditMode : Attribute { }

	public class RequireComponent : Attribute {
		public RequireComponent (Type type) { }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) { }
	}
}
