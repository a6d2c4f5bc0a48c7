// Stand-in for Unity: the engine's own loop, and the time, input, screen and level loading that the
// scripts read. Engine is not Unity's API: it is what the host (the example) calls to register the
// scenes, launch one and play frames with the mouse it is given.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly HashSet<Tuple<GameObject, GameObject>> contacts = new HashSet<Tuple<GameObject, GameObject>>();
		internal static string pendingLevel;

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		// The scene's build creates its objects with their scripts and components.
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// Starts the game afresh at the scene: nothing of an earlier run is kept.
		public static void Launch(string scene) {
			foreach (GameObject o in objects.ToArray()) Object.Destroy(o);
			Time.frameCount = 0;
			Load(scene);
		}

		static void Load(string scene) {
			foreach (GameObject o in objects.Where(o => !o.kept).ToArray()) Object.Destroy(o);
			contacts.Clear();
			pendingLevel = null;
			Application.loadedLevelName = scene;
			scenes[scene]();
		}

		// One frame: Start, Update, the rigidbody step, contacts, OnGUI for a layout and then a repaint
		// event, then a pending level load.
		public static void Frame(bool mouseDown, bool mouseUp, Vector3 mousePosition) {
			Input.down = mouseDown;
			Input.up = mouseUp;
			Input.mousePosition = mousePosition;
			Time.frameCount++;
			MonoBehaviour[] scripts = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
				script.started = true;
				Send(script, "Start");
			}
			foreach (MonoBehaviour script in scripts) Send(script, "Update");
			foreach (Rigidbody body in objects.Select(o => o.rigidbody).Where(b => b != null).ToArray()) body.transform.position += body.velocity * Time.deltaTime;
			Touch();
			foreach (EventType type in new[] { EventType.Layout, EventType.Repaint }) {
				Event.current = new Event(type);
				foreach (MonoBehaviour script in scripts) Send(script, "OnGUI");
			}
			Input.down = Input.up = false;
			if (pendingLevel != null) Load(pendingLevel);
		}

		// OnCollisionEnter goes to both objects once as they come into contact.
		static void Touch() {
			GameObject[] solid = objects.Where(o => o.GetComponent<Collider>() != null).ToArray();
			for (int i = 0; i < solid.Length; i++) {
				for (int j = i + 1; j < solid.Length; j++) {
					GameObject a = solid[i], b = solid[j];
					Tuple<GameObject, GameObject> pair = Tuple.Create(a, b);
					float reach = a.GetComponent<Collider>().radius + b.GetComponent<Collider>().radius;
					if ((a.transform.position - b.transform.position).magnitude >= reach) contacts.Remove(pair);
					else if (contacts.Add(pair) && !a.destroyed && !b.destroyed) {
						foreach (MonoBehaviour script in a.GetComponents<MonoBehaviour>()) Send(script, "OnCollisionEnter", new Collision(b));
						foreach (MonoBehaviour script in b.GetComponents<MonoBehaviour>()) Send(script, "OnCollisionEnter", new Collision(a));
					}
				}
			}
		}

		// Messages are found by name, private or public, as Unity does; a removed object gets none.
		internal static void Send(MonoBehaviour script, string message, params object[] args) {
			if (script.gameObject.destroyed) return;
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
		}
	}

	public static class Time {
		public static float deltaTime { get { return 0.02f; } }
		public static int frameCount { get; internal set; }
	}

	public static class Input {
		internal static bool down, up;

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public static class Screen {
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		// Carried out at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
	}
}
