// Stand-in for Unity's engine (not Unity's code): the player loop. It wakes and starts behaviours,
// runs frames, loads scenes, and reads a player's input as commands, one a line (see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine {

	public static class Engine {
		internal class Timer {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static List<Timer> invokes = new List<Timer>(), routines = new List<Timer>();
		internal static string pendingLevel;
		internal static bool inFrame, loading;
		static int frameCount;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Set by Application.Quit: the input loop stops.</summary>
		public static bool quit;

		/// <summary>Keeps a GameObject out of the scene as a prefab: not updated, not found, copied by Instantiate.</summary>
		public static GameObject Prefab (GameObject go) {
			go.prefab = true;
			return go;
		}

		/// <summary>Awake (once) and OnEnable for the behaviours of an object that is now active, and of its active children.</summary>
		internal static void Wake (GameObject go) {
			foreach (Component c in go.components.ToArray()) {
				var b = c as MonoBehaviour;
				if (loading || !go.activeInHierarchy) return;
				if (ReferenceEquals(b, null)) continue;
				if (!b.awoken) {
					b.awoken = true;
					Call(b, "Awake");
				}
				if (b.enabled && !b.live && go.activeInHierarchy) {
					b.live = true;
					Call(b, "OnEnable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		/// <summary>An object that is no longer active stops its coroutines.</summary>
		internal static void Sleep (GameObject go) {
			// Marks behaviours not live without calling OnDisable, which Unity calls when an
			// object is deactivated.
			foreach (Component c in go.components) {
				if (c is MonoBehaviour) ((MonoBehaviour)c).live = false;
			}
			foreach (Transform child in go.transform.children) Sleep(child.gameObject);
			routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		internal static void Call (MonoBehaviour b, string method, params object[] args) {
			string key = b.GetType().FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				methods[key] = m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (m == null) return;
			try {
				m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.WriteLine("exception: " + e.InnerException);
			}
		}

		static List<MonoBehaviour> Live () {
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					var b = c as MonoBehaviour;
					if (!ReferenceEquals(b, null) && b.enabled) list.Add(b);
				}
			}
			return list;
		}

		static void Each (string method) {
			foreach (MonoBehaviour b in Live()) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, method);
			}
		}

		/// <summary>
		/// One frame of 0.02 s scaled by Time.timeScale: Start for the new, FixedUpdate and the
		/// rigidbody step (held at timeScale 0, as Unity's fixed step is), Update, due Invokes and
		/// coroutines, LateUpdate, then destroys and a level load.
		/// </summary>
		static void Frame () {
			inFrame = true;
			frameCount++;
			// Every frame advances a fixed 0.02 s times timeScale and runs FixedUpdate at most
			// once. Unity measures real frame time and may run FixedUpdate zero or several times a
			// frame.
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.now += Time.deltaTime;
			foreach (MonoBehaviour b in Live()) {
				if (b.started || !b.gameObject.activeInHierarchy) continue;
				b.started = true;
				Call(b, "Start");
			}
			if (Time.timeScale > 0) {
				Each("FixedUpdate");
				foreach (GameObject go in objects.ToArray()) {
					Rigidbody body = go.GetComponent<Rigidbody>();
					if (!body || body.isKinematic || !go.activeInHierarchy) continue;
					if (body.useGravity) body.velocity.y -= 9.81f * Time.deltaTime;
					go.transform.position = go.transform.position + body.velocity * Time.deltaTime;
				}
			}
			Each("Update");
			RunTimers();
			Each("LateUpdate");
			foreach (GameObject go in doomed.ToArray()) Remove(go);
			doomed.Clear();
			Input.keys.Clear();
			Input.touches = new Touch[0];
			inFrame = false;
			LoadPending();
		}

		static void RunTimers () {
			foreach (Timer t in invokes.ToArray()) {
				if (Time.now < t.due - 1e-6) continue;
				invokes.Remove(t);
				if (t.owner) Call(t.owner, t.method);
			}
			foreach (Timer t in routines.ToArray()) {
				if (frameCount < t.frame || Time.now < t.due - 1e-6 || !routines.Contains(t)) continue;
				routines.Remove(t);
				Resume(t);
			}
		}

		/// <summary>Runs a coroutine to its next yield and waits for what it yields.</summary>
		internal static void Resume (Timer t) {
			try {
				if (!t.routine.MoveNext()) return;
			} catch (Exception e) {
				Console.WriteLine("exception: " + e);
				return;
			}
			// Only WaitForSeconds is waited out. Any other yielded value, WaitForEndOfFrame
			// included, resumes on the next frame, whereas Unity resumes WaitForEndOfFrame at the
			// end of the same frame.
			var wait = t.routine.Current as WaitForSeconds;
			t.frame = frameCount + 1;
			t.due = Time.now + (wait != null ? wait.seconds : 0);
			routines.Add(t);
		}

		/// <summary>
		/// Marks the object and its children destroyed without calling OnDisable or OnDestroy, both
		/// of which Unity calls.
		/// </summary>
		static void Remove (GameObject go) {
			foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			go.transform.parent = null;
			routines.RemoveAll(r => r.owner.destroyed);
			invokes.RemoveAll(r => r.owner.destroyed);
		}

		/// <summary>Removes every object, runs the level's builder, then wakes what it made.</summary>
		internal static void LoadPending () {
			if (pendingLevel == null) return;
			string name = pendingLevel;
			pendingLevel = null;
			// Removes every object, where Unity keeps those marked DontDestroyOnLoad.
			foreach (GameObject go in objects.ToArray()) Remove(go);
			doomed.Clear();
			loading = true;
			Application.levels[name]();
			loading = false;
			foreach (GameObject go in objects.ToArray()) {
				if (ReferenceEquals(go.transform.parent, null)) Wake(go);
			}
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find (string name) {
			foreach (GameObject go in objects) {
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		/// <summary>Reads commands until the input ends, `quit`, or Application.Quit.</summary>
		public static void Run (TextReader input) {
			string line;
			while (!quit && (line = input.ReadLine()) != null) Do(line);
		}

		public static void Do (string line) {
			string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			try {
				switch (w.Length == 0 ? "" : w[0]) {
				case "": break;
				case "frames":
					for (int i = int.Parse(w[1]); i > 0 && !quit; i--) Frame();
					break;
				case "click": Send(w[1], "OnClick", null); break;
				case "press": Send(w[1], "OnPress", true); break;
				case "release": Send(w[1], "OnPress", false); break;
				case "send": Send(w[1], w[2], null); break;
				case "key": Input.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
				case "axis": Input.axes[w[1]] = Number(w[2]); break;
				case "tap":
					Input.touches = new[] { new Touch { position = new Vector2(Number(w[1]), Number(w[2])), phase = TouchPhase.Ended } };
					break;
				case "trigger": case "collide": Meet(w[0] == "trigger", w[1], w[2]); break;
				case "pause":
					foreach (MonoBehaviour b in Live()) Call(b, "OnApplicationPause", w[1] == "1");
					break;
				case "show": Show(); break;
				case "quit": quit = true; break;
				default: Console.WriteLine("unknown command: " + line); break;
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine("bad command: " + line);
			}
		}

		static float Number (string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

		static void Send (string name, string method, object value) {
			GameObject go = Find(name);
			if (go) go.SendMessage(method, value);
			else Console.WriteLine("no active object " + name);
		}

		/// <summary>What physics reports when two objects meet, found by name, else by tag.</summary>
		static void Meet (bool trigger, string a, string b) {
			GameObject first = Find(a) ?? GameObject.FindGameObjectWithTag(a);
			GameObject second = Find(b) ?? GameObject.FindGameObjectWithTag(b);
			if (!first || !second) {
				Console.WriteLine("no active object " + (first ? b : a));
				return;
			}
			Collider firstCollider = first.GetComponent<Collider>(), secondCollider = second.GetComponent<Collider>();
			if (trigger) {
				first.SendMessage("OnTriggerEnter", secondCollider);
				second.SendMessage("OnTriggerEnter", firstCollider);
			} else {
				first.SendMessage("OnCollisionEnter", new Collision { collider = secondCollider });
				second.SendMessage("OnCollisionEnter", new Collision { collider = firstCollider });
			}
		}

		static void Show () {
			Console.WriteLine("timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
			foreach (GameObject go in objects) {
				if (!go.activeInHierarchy) continue;
				var line = new StringBuilder(go.name + " " + go.transform.position + " rot " + go.transform.rotation.eulerAngles);
				foreach (Component c in go.components) {
					if (c is UILabel) line.Append(" label \"" + ((UILabel)c).text + "\"");
					if (c is UISprite) line.Append(" sprite " + ((UISprite)c).spriteName);
					if (c is GUIText) line.Append(" text \"" + ((GUIText)c).text + "\"");
					if (c is Renderer) line.Append(((Renderer)c).enabled ? " renderer on" : " renderer off");
					if (c is Rigidbody) line.Append(" velocity " + ((Rigidbody)c).velocity);
					if (c is Camera) line.Append(" rect " + ((Camera)c).rect + " size " + ((Camera)c).orthographicSize.ToString("0.##", CultureInfo.InvariantCulture));
				}
				Console.WriteLine(line);
			}
		}
	}
}
