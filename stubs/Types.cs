// Stand-in for Unity's value types, PlayerPrefs, GUI, audio, physics and UI components, written from what
// src/ calls (not Unity's code). Nothing is rendered or played: the components only keep their state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public record struct Vector3(float x, float y, float z) {
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public struct Quaternion {
		public static Quaternion identity => default;
	}

	public record struct Rect(float x, float y, float width, float height);

	// translation and scale only; rotation is not kept
	public struct Matrix4x4 {
		Vector3 position, scale;
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { position = pos, scale = s };
		internal Rect Apply(Rect r) => new Rect(r.x * scale.x + position.x, r.y * scale.y + position.y, r.width * scale.x, r.height * scale.y);
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (max - min) * random.Next(0x1000001) / (float)0x1000000;
	}

	public static class Mathf {
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public static class Screen {
		public static int width = 1920, height = 1080;
	}

	public class GUISkin : Object { }

	public static class GUI {
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		// what the last frame's OnGUI drew, in screen pixels
		public static List<(Rect rect, string text)> drawn = new List<(Rect, string)>();
		public static void Label(Rect position, string text, string style) { drawn.Add((matrix.Apply(position), text)); }
	}

	// kept in memory, read from the file at first use, written on Save and on Application.Quit
	public static class PlayerPrefs {
		public const string file = "playerprefs.txt";
		static Dictionary<string, int> values;
		static Dictionary<string, int> Values => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	public class Rigidbody : Component {
		public float drag;
	}

	public class Collider : Component { }
	public class Camera : Behaviour { }
	public class Canvas : Behaviour { }
	public class ExecuteInEditMode : Attribute { }

	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager { }
}

namespace UnityEngine.EventSystems {
	public class EventSystem : Behaviour { }
}
