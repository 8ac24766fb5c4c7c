// A plain stand-in for the Unity engine, written from what src/ calls: the host's side of it. The
// host registers level layouts and assets, loads a level, sets each frame's input, runs frames and
// sends collisions, triggers and animation events; it sees what the game logs, shows and does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>The loaded level's objects, children included.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Logs, level loads, Instantiate, Destroy, triggers and Quit, for the host to read and clear.</summary>
		public static readonly List<string> happenings = new List<string>();
		/// <summary>This frame's GUI labels, a text field shown as [text].</summary>
		public static readonly List<string> labels = new List<string>();
		public static int level = -1;
		public static int frame;
		public static bool quit;
		/// <summary>What the player typed into the level's text field, until a TextField takes it.</summary>
		public static string typed;
		internal static int nextLevel = -1;
		internal static readonly Dictionary<string, Object[]> assets = new Dictionary<string, Object[]>();
		static readonly Dictionary<int, Action> layouts = new Dictionary<int, Action>();

		public static void AddLevel(int index, Action layout) {
			layouts[index] = layout;
		}

		public static void AddAsset(string path, params Object[] asset) {
			assets[path] = asset;
		}

		public static void Add(GameObject gameObject) {
			objects.Add(gameObject);
		}

		/// <summary>
		/// Replaces the level by the host's layout; each animator enters its start state.
		/// </summary>
		public static void Load(int index) {
			objects.Clear();
			Input.down.Clear();
			Input.held.Clear();
			Input.up.Clear();
			nextLevel = -1;
			typed = null;
			quit = false;
			level = index;
			Happen("load level " + index);
			layouts[index]();
			objects.ToList().ForEach(Begin);
		}

		public static void Press(KeyCode key) {
			Input.down.Add(key);
			Input.held.Add(key);
		}

		public static void Release(KeyCode key) {
			Input.held.Remove(key);
			Input.up.Add(key);
		}

		/// <summary>
		/// Start once on each new enabled script, then Update on each, then each enabled animator
		/// updates, then OnGUI; a level asked for is loaded at the end.
		/// </summary>
		public static void Frame() {
			frame++;
			List<Component> components = objects.SelectMany(o => o.components).ToList();
			List<MonoBehaviour> scripts = components.OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
				script.started = true;
				Call(script, "Start");
			}
			foreach (MonoBehaviour script in scripts.Where(s => objects.Contains(s.gameObject))) {
				Call(script, "Update");
			}
			foreach (Animator animator in components.OfType<Animator>().Where(a => a.enabled && objects.Contains(a.gameObject))) {
				animator.Step();
			}
			labels.Clear();
			foreach (MonoBehaviour script in scripts.Where(s => objects.Contains(s.gameObject))) {
				Call(script, "OnGUI");
			}
			Input.down.Clear();
			Input.up.Clear();
			if (nextLevel >= 0) {
				Load(nextLevel);
			}
		}

		public static void Touch(GameObject gameObject, GameObject other) {
			Send(gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = other });
		}

		public static void Part(GameObject gameObject, GameObject other) {
			Send(gameObject, "OnCollisionExit2D", new Collision2D { gameObject = other });
		}

		public static void Trigger(GameObject gameObject, GameObject other) {
			Send(gameObject, "OnTriggerEnter2D", new Collider2D { gameObject = other });
		}

		/// <summary>
		/// Calls the method on each script of the object that has it, as an animation event does.
		/// </summary>
		public static void Send(GameObject gameObject, string method, params object[] args) {
			foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList()) {
				Call(script, method, args);
			}
		}

		static void Call(MonoBehaviour script, string method, params object[] args) {
			MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			found?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Begin(GameObject gameObject) {
			foreach (Animator animator in gameObject.components.OfType<Animator>()) {
				animator.Begin();
			}
		}

		internal static void Remove(GameObject gameObject) {
			if (objects.Remove(gameObject)) {
				Happen("destroy " + gameObject.name);
			}
		}

		internal static void Happen(string what) {
			happenings.Add(what);
		}
	}
}
