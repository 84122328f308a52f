// Stand-in for the Unity engine, not Unity itself: the frames that run the scripts (Engine), and the input,
// time, screen, GUI and settings they read. The host builds a scene, sets Input, and calls Engine.Frame().
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static readonly List<GameObject> Objects = new List<GameObject>();	// the live objects, in the order they came
		public static readonly List<string> Labels = new List<string>();			// what OnGUI drew in the last frame
		internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
		internal static bool loaded;
		static int frames;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// a new, empty scene
		public static void Reset() {
			Objects.Clear();
			Labels.Clear();
			destroyed.Clear();
			touching.Clear();
			loaded = false;
			frames = 0;
			Time.time = 0;
			Input.Reset();
			Screen.width = 1024;
			Screen.height = 768;
			Screen.showCursor = true;
			Application.quitRequested = false;
			RenderSettings.ambientLight = new Color();
		}

		// the scene is loaded: the objects made so far get their Awake together
		public static void Load() {
			if (loaded) return;
			loaded = true;
			Send("Awake");
		}

		public static void Frame() {
			Load();
			Time.time = ++frames * 0.02f;
			Input.NextFrame();
			Send("FixedUpdate");
			Trigger();
			Send("Update");
			Labels.Clear();
			Send("OnGUI");
			foreach (GameObject o in destroyed.SelectMany(d => d.Tree()).ToList()) Objects.Remove(o);
			destroyed.Clear();
		}

		// each object's behaviours get OnTriggerEnter when its collider begins to overlap another
		static void Trigger() {
			List<Collider> colliders = Objects.SelectMany(o => o.components.OfType<Collider>()).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in colliders) {
				foreach (Collider b in colliders) {
					if (a != b && a.Overlaps(b)) now.Add((a, b));
				}
			}
			foreach ((Collider a, Collider b) in now.Where(pair => !touching.Contains(pair)).ToList()) {
				foreach (Component c in a.gameObject.components.ToList()) Send(c, "OnTriggerEnter", b);
			}
			touching = now;
		}

		static void Send(string message) {
			foreach (GameObject o in Objects.ToList()) {
				foreach (Component c in o.components.ToList()) Send(c, message);
			}
		}

		internal static void Send(Component component, string message, params object[] args) {
			MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (component is MonoBehaviour && method != null) method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public enum KeyCode { None = 0, Escape = 27 }

	// the host sets what is held now; a key is down in the first frame that finds it held
	public static class Input {
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static float GetAxis(string axisName) {
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		internal static void NextFrame() {
			down = new HashSet<KeyCode>(keys.Except(held));
			held = new HashSet<KeyCode>(keys);
		}

		internal static void Reset() {
			axes.Clear();
			buttons.Clear();
			keys.Clear();
			held.Clear();
			down.Clear();
		}
	}

	public static class Time {
		public static float time { get; internal set; }
	}

	public static class Screen {
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
		public static bool showCursor { get; set; } = true;
	}

	public static class Application {
		public static bool quitRequested { get; internal set; }	// the game called Quit()
		public static void Quit() { quitRequested = true; }
	}

	public static class RenderSettings {
		public static Color ambientLight { get; set; }
	}

	public class GUIStyle {
	}

	public static class GUI {
		public static void Label(Rect position, string text, GUIStyle style) { Engine.Labels.Add(text); }
	}
}
