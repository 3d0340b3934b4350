// Stand-in for the Unity engine (UnityEngine): not Unity, a plain replacement that lets the game's
// scripts run here. The host's side of it: scenes, frames, input and prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static string scene;
		public static bool quit;
		internal static HashSet<GameObject> destroyed = new HashSet<GameObject>();
		internal static string levelToLoad;
		internal static double time;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		const BindingFlags anyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double until;
		}

		public static void RegisterScene(string name, Action build) {
			scenes[name] = build;
		}

		/// <summary>A template outside the scene: its scripts don't run and no find sees it.</summary>
		public static GameObject Prefab(string name) {
			return new GameObject(name, false);
		}

		/// <summary>Empties the world: no scene, no preferences, no input, time at its start.</summary>
		public static void Reset() {
			clearScene();
			PlayerPrefs.values.Clear();
			Input.clear();
			Time.timeScale = 1;
			time = 0;
			quit = false;
			levelToLoad = null;
			scene = null;
		}

		public static void Load(string name) {
			clearScene();
			levelToLoad = null;
			scene = name;
			scenes[name]();
		}

		static void clearScene() {
			objects.Clear();
			destroyed.Clear();
			routines.Clear();
			contacts.Clear();
		}

		/// <summary>Input for the next frame: a touch in the given phase at pixel x, y.</summary>
		public static void Touch(float x, float y, TouchPhase phase, bool mouseButtonDown) {
			Input.touches.Add(new Touch { phase = phase, position = new Vector2(x, y) });
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseDown = mouseButtonDown;
		}

		public static void KeyUp(KeyCode key) {
			Input.keysUp.Add(key);
		}

		public static List<GameObject> Active() {
			return objects.FindAll(o => o.activeInHierarchy);
		}

		static List<MonoBehaviour> scripts(bool started) {
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject o in Active()) {
				foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>()) {
					if (script.started == started) {
						found.Add(script);
					}
				}
			}
			return found;
		}

		/// <summary>Runs one frame; true when it ended by loading a level.</summary>
		public static bool Frame() {
			// Every frame is a fixed 0.02 seconds of game time times timeScale, whereas Unity
			// measures the real time between frames.
			Time.deltaTime = 0.02f * Time.timeScale;
			foreach (MonoBehaviour script in scripts(false)) {
				script.started = true;
				call(script, "Start", null);
			}
			if (Time.timeScale > 0) {
				callAll("FixedUpdate");
				physics();
			}
			callAll("Update");
			time += Time.deltaTime;
			foreach (Routine routine in routines.ToArray()) {
				if (!routine.owner.gameObject.activeInHierarchy) {
					routines.Remove(routine);
				} else if (time >= routine.until - 1e-6 && !step(routine)) {
					routines.Remove(routine);
				}
			}
			callAll("LateUpdate");
			foreach (GameObject gone in destroyed) {
				objects.Remove(gone);
			}
			routines.RemoveAll(r => destroyed.Contains(r.owner.gameObject));
			destroyed.Clear();
			Input.clear();
			if (levelToLoad == null) {
				return false;
			}
			Load(levelToLoad);
			return true;
		}

		static void callAll(string method) {
			foreach (MonoBehaviour script in scripts(true)) {
				call(script, method, null);
			}
		}

		static void physics() {
			List<Collider2D> colliders = new List<Collider2D>();
			foreach (GameObject o in Active()) {
				Rigidbody2D body = o.GetComponent<Rigidbody2D>();
				if (body != null) {
					o.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime;
				}
				Collider2D collider = o.GetComponent<Collider2D>();
				if (collider != null) {
					colliders.Add(collider);
				}
			}
			HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					Vector3 gap = a.transform.position - b.transform.position;
					// Any two overlapping boxes count, with or without a Rigidbody2D, and only
					// OnTriggerEnter2D is sent, once when an overlap begins. Unity needs a
					// Rigidbody2D on one side and also sends OnTriggerStay2D and OnTriggerExit2D.
					if (Math.Abs(gap.x) * 2 < a.size.x + b.size.x && Math.Abs(gap.y) * 2 < a.size.y + b.size.y) {
						touching.Add((a, b));
						if (!contacts.Contains((a, b))) {
							send(a.gameObject, "OnTriggerEnter2D", b);
							send(b.gameObject, "OnTriggerEnter2D", a);
						}
					}
				}
			}
			contacts = touching;
		}

		internal static void start(MonoBehaviour owner, IEnumerator steps) {
			Routine routine = new Routine { owner = owner, steps = steps };
			if (step(routine)) {
				routines.Add(routine);
			}
		}

		static bool step(Routine routine) {
			try {
				if (!routine.steps.MoveNext()) {
					return false;
				}
			} catch (Exception e) {
				Console.WriteLine(e);
				return false;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			// Only WaitForSeconds waits for game time. Any other yielded value, including a nested
			// IEnumerator that Unity would run to completion, waits a single frame.
			routine.until = time + (wait == null ? 0 : wait.seconds);
			return true;
		}

		/// <summary>Calls the method on every script of the object that has it; false when none has.</summary>
		internal static bool send(GameObject target, string method, object value) {
			bool received = false;
			foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>()) {
				received |= call(script, method, value);
			}
			return received;
		}

		static bool call(MonoBehaviour script, string name, object value) {
			MethodInfo method = script.GetType().GetMethod(name, anyMethod);
			if (method == null) {
				return false;
			}
			try {
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
			return true;
		}
	}
}
