// A plain stand-in for Unity's engine: the frame loop that the host calls, levels, time, input and
// the screen. The host gives the build order, builds each scene's objects and feeds the input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		public static readonly List<GameObject> scene = new List<GameObject>();
		// What OnGUI drew in the last frame, in order.
		public static readonly List<(string kind, string text, Rect rect)> drawn = new List<(string, string, Rect)>();
		public static bool quit;

		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static string[] buildOrder;
		internal static string nextLevel;
		internal static bool clickFree;
		static Action<string> build;

		// Loads the first scene of the build order; build makes a scene's objects by its name.
		public static void Start (string[] order, Action<string> builder) {
			buildOrder = order;
			build = builder;
			quit = false;
			Time.timeScale = 1;
			Load(order[0]);
		}

		// An object out of the scene, only an original for Instantiate.
		public static GameObject Prefab (string name) {
			return new GameObject(name, false);
		}

		// One frame, with the mouse button clicked in it (-1 for none) and the wheel's turn.
		public static void Frame (int button = -1, float scroll = 0) {
			Input.button = button;
			Input.scroll = scroll;
			foreach (MonoBehaviour m in Scripts(false)) {
				m.started = true;
				Call(m, "Start");
			}
			if (Time.timeScale > 0) {
				Send("FixedUpdate");
				Physics2D.Step();
			}
			Send("Update");
			drawn.Clear();
			clickFree = button == 0;
			Send("OnGUI");
			foreach (GameObject g in destroyed) {
				g.destroyed = true;
				scene.Remove(g);
			}
			destroyed.Clear();
			if (nextLevel != null) {Load(nextLevel);}
			Input.button = -1;
			Input.scroll = 0;
		}

		static void Load (string name) {
			foreach (GameObject g in scene) {g.destroyed = true;}
			scene.Clear();
			destroyed.Clear();
			Physics2D.touching.Clear();
			nextLevel = null;
			Application.loadedLevel = Array.IndexOf(buildOrder, name);
			Application.loadedLevelName = name;
			build(name);
		}

		static List<MonoBehaviour> Scripts (bool started) {
			return scene.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.started == started).ToList();
		}

		static void Send (string message) {
			foreach (MonoBehaviour m in Scripts(true)) {Call(m, message);}
		}

		internal static void Send (GameObject g, string message, Collider2D other) {
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().Where(m => m.started).ToList()) {Call(m, message, other);}
		}

		// Messages are found by name, private ones included; a script's exception is written out
		// and the frame goes on.
		static void Call (MonoBehaviour m, string message, params object[] args) {
			MethodInfo method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {return;}
			try {
				method.Invoke(m, args);
			}
			catch (TargetInvocationException e) {
				Console.Error.WriteLine(m.GetType().Name + "." + message + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}

	public static class Application {

		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static int levelCount { get { return Engine.buildOrder.Length; } }

		public static void LoadLevel (string name) {
			Engine.nextLevel = name;
		}

		public static void LoadLevel (int index) {
			Engine.nextLevel = Engine.buildOrder[index];
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	// The host sets the screen's size in pixels.
	public static class Screen {
		public static int width, height;
	}

	public static class Input {

		// Screen pixels, y up from the bottom; the host sets it.
		public static Vector3 mousePosition;
		internal static int button = -1;
		internal static float scroll;

		public static bool GetMouseButtonDown (int b) {
			return button == b;
		}

		public static float GetAxis (string axisName) {
			return axisName == "Mouse ScrollWheel" ? scroll : 0;
		}
	}
}
