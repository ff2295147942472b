// Stand-in for the Unity engine, written from what src/ calls (not Unity's code): objects, components,
// coroutines, scene loading and the frame loop. Player is the stand-in's own part: the build's scenes and
// the frames that run them, for the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		// clones a prefab's object with its components into the scene
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			// A component passed as original gives a null source here and throws, unlike Unity,
			// which clones the component's whole GameObject and returns the copied component.
			var source = original as GameObject;
			var copy = new GameObject { tag = source.tag, active = source.active };
			foreach (var c in source.components.Skip(1)) c.CloneTo(copy);
			copy.transform.position = position;
			Player.objects.Add(copy);
			return copy as T;
		}

		// takes effect at the end of the frame
		public static void Destroy(Object obj) {
			// A component passed here fails the cast and throws, unlike Unity, which removes just
			// that component.
			Player.doomed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool active = true, destroyed;
		public Transform transform { get; }

		// objects made while a scene is built belong to it; others are assets (prefabs)
		public GameObject() {
			transform = AddComponent<Transform>();
			if (Player.building) Player.objects.Add(this);
		}

		public bool activeSelf => active;
		public void SetActive(bool value) { active = value; }
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName, object value = null) {
			// A message that no component has a method for is dropped without a word, unlike
			// Unity, whose SendMessage logs an error for a missing receiver by default.
			foreach (var c in components.ToList()) Player.Call(c, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal void CloneTo(GameObject go) {
			var c = (Component)MemberwiseClone();
			c.gameObject = go;
			if (c is MonoBehaviour m) { m.started = false; m.routines = new List<Routine>(); }
			go.components.Add(c);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public void Translate(Vector3 translation) { position += translation; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool live => enabled && gameObject.active && !gameObject.destroyed;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal List<Routine> routines = new List<Routine>();

		// runs to the first yield at once
		public void StartCoroutine(IEnumerator routine) {
			var r = new Routine { steps = routine };
			routines.Add(r);
			r.Step();
		}

		public void StopAllCoroutines() {
			foreach (var r in routines) r.done = true;
			routines.Clear();
		}

		public static void print(object message) { Debug.Log(message); }

		internal void Resume() {
			foreach (var r in routines.ToList())
				if (!r.done && r.frame < Player.frame && Time.now >= r.at - 1e-4) r.Step();
			routines.RemoveAll(r => r.done);
		}
	}

	internal class Routine {
		public IEnumerator steps;
		public double at;
		public int frame;
		public bool done;

		public void Step() {
			frame = Player.frame;
			if (!steps.MoveNext()) done = true;
			else at = Time.now + (steps.Current is WaitForSeconds w ? w.seconds : 0);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float deltaTime, timeScale = 1;
		internal static double now;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application {
		public static int loadedLevel => Player.level;
		public static void LoadLevel(int index) { Player.Queue(index, "#" + index); }
		public static void LoadLevel(string name) { Player.Queue(Player.scenes.FindIndex(s => s.name == name), name); }

		public static void Quit() {
			PlayerPrefs.Save();
			Player.running = false;
		}
	}

	public static class Player {
		public const float step = 0.02f;
		internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static bool building;
		internal static int level, next = -1, frame;
		public static bool running;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// the build's scenes, in build order
		public static void Build(params (string name, Action build)[] list) { scenes = list.ToList(); }

		public static void Start(int index = 0) {
			running = true;
			Load(index);
		}

		public static IEnumerable<GameObject> Objects => objects.ToList();
		public static T Find<T>() where T : Component => objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

		public static void Run(float seconds) {
			for (int i = 0; i < Math.Round(seconds / step) && running; i++) Frame();
		}

		static void Frame() {
			frame++;
			var all = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in all) if (!b.started && b.live) { b.started = true; Call(b, "Start"); }
			if (Time.timeScale > 0) {
				Time.deltaTime = step;
				foreach (var b in all) if (b.live) Call(b, "FixedUpdate");
			}
			// deltaTime here is always 0.02 s times timeScale, unlike Unity, where it is the
			// measured length of the last frame.
			Time.deltaTime = step * Time.timeScale;
			Time.now += Time.deltaTime;
			foreach (var b in all) if (b.live) Call(b, "Update");
			foreach (var b in all) if (!b.gameObject.destroyed) b.Resume();
			GUI.drawn.Clear();
			foreach (var b in all) if (b.live) Call(b, "OnGUI");
			foreach (var o in doomed) { o.destroyed = true; objects.Remove(o); }
			doomed.Clear();
			if (next >= 0) Load(next);
		}

		internal static void Queue(int index, string name) {
			if (index < 0 || index >= scenes.Count) Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			else next = index;
		}

		static void Load(int index) {
			foreach (var o in objects) o.destroyed = true;
			objects = new List<GameObject>();
			doomed.Clear();
			level = index;
			next = -1;
			building = true;
			scenes[index].build();
			building = false;
		}

		// messages reach private methods too, as in Unity
		internal static void Call(Component c, string name, object arg = null) {
			var key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}
	}
}
