// Stand-in for Unity's UnityEngine, not Unity itself: the components, values and services that the game's scripts call.
// Nothing is drawn or heard: a renderer keeps its material, an audio source keeps time while its clip plays.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public class Renderer : Component {
		public bool enabled = true;
		/// <summary>
		/// Here material and sharedMaterial are one object, while Unity's material getter gives
		/// each renderer its own copy on first use.
		/// </summary>
		public Material material = new Material("Default-Material");

		public Material sharedMaterial {
			get { return material; }
			set { material = value; }
		}
	}

	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);
		public int renderQueue = 2000;

		public Material(string name) {
			this.name = name;
		}

		/// <summary>
		/// Only "_Color" is kept, while Unity sets whichever property is named.
		/// </summary>
		public void SetColor(string propertyName, Color value) {
			if (propertyName == "_Color") {
				color = value;
			}
		}
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class MeshCollider : Collider {
	}

	public class ParticleSystem : Component {
	}

	public class AudioClip : Object {
		public float length;

		public AudioClip(string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1, pan;
		float playedAt = -1;

		public float time {
			get { return playedAt < 0 ? 0 : Math.Min(Time.time - playedAt, clip.length); }
		}

		public void Play() {
			playedAt = Time.time;
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class ExecuteInEditMode : Attribute {
	}

	public enum KeyCode {Alpha1, Alpha2, Alpha3, LeftControl}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		/// <summary>
		/// t is not clamped here, unlike Unity's Lerp, which clamps it to 0–1; Color.Lerp below is
		/// also unclamped.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a * (1 - t) + b * t;
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp(Color from, Color to, float t) {
			return new Color(from.r * (1 - t) + to.r * t, from.g * (1 - t) + to.g * t, from.b * (1 - t) + to.b * t, from.a * (1 - t) + to.a * t);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a);
		}
	}

	public static class Mathf {
		public static int Clamp(int value, int min, int max) {
			return Math.Max(min, Math.Min(max, value));
		}
	}

	public static class Time {
		public static int frameCount { get; internal set; }

		/// <summary>
		/// Fixed at a sixtieth of a second, where Unity measures each frame; time is likewise
		/// frameCount over 60.
		/// </summary>
		public static float deltaTime {
			get { return 1f / 60; }
		}

		public static float time {
			get { return frameCount / 60f; }
		}
	}

	public static class Input {
		public static bool GetMouseButtonDown(int button) {
			return button == 0 && Host.click;
		}

		public static bool GetButtonDown(string buttonName) {
			return Host.buttons.Contains(buttonName);
		}

		public static bool GetKey(KeyCode key) {
			return Host.keys.Contains(key);
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName {
			get { return Host.scenes[loadedLevel].name; }
		}

		public static void LoadLevel(int index) {
			Host.nextLevel = index;
		}

		public static void LoadLevel(string name) {
			Host.nextLevel = Host.scenes.FindIndex(scene => scene.name == name);
		}
	}

	// Keeps each key in memory; Save writes them all, one "key=value" a line, to the file the host names at its start.
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string path;

		public static int GetInt(string key, int defaultValue = 0) {
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static void DeleteKey(string key) {
			values.Remove(key);
		}

		public static void Save() {
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		internal static void Load(string file) {
			path = file;
			values = File.Exists(file) ? File.ReadAllLines(file).Where(line => line.Contains("=")).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new Dictionary<string, int>();
		}
	}
}
