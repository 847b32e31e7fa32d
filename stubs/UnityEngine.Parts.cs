// Stand-in for the rest of what src/ calls in the Unity 4.6 engine (UnityEngine): values, time,
// physics, sound, animation, storage and the application. Blank placeholders, not Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public record struct Vector3(float x, float y, float z) {
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})"); }
	}

	/// <summary>Holds the Euler angles only.</summary>
	public record struct Quaternion(Vector3 eulerAngles) {
		public static Quaternion identity { get { return default(Quaternion); } }
	}

	public record struct Color(float r, float g, float b, float a) {
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		/// <summary>The maximum is excluded.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
		/// <summary>The maximum is included.</summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	/// <summary>The host gives each frame's unscaled seconds to Engine.Step.</summary>
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime, unscaledDeltaTime, time;
	}

	/// <summary>Writes to standard output; a line repeated at once is counted, not written again.</summary>
	public static class Debug {
		static string last;
		static int repeats;

		public static void Log(object message) {
			string line = message + "";
			if (line == last) {
				repeats++;
				return;
			}
			Flush();
			last = line;
			Console.WriteLine(line);
		}

		/// <summary>Writes how often the last line came again, and forgets it.</summary>
		public static void Flush() {
			if (repeats > 0) Console.WriteLine("  (" + repeats + " times more)");
			repeats = 0;
			last = null;
		}
	}

	/// <summary>Kept in memory for the life of the process.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;
		/// <summary>The level opens at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void LoadLevel(string name) { LoadLevel(Array.FindIndex(Engine.levels, l => l.name == name)); }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Gizmos {
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { Debug.Log("Gizmos: wire sphere " + color + " at " + center + " radius " + radius); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute {
		public RequireComponent(Type type) { }
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A blank placeholder: a name and a length.</summary>
	public class AudioClip : Object {
		public float length = 1;
	}

	/// <summary>A blank placeholder: a name and a length.</summary>
	public class AnimationClip : Object {
		public float length = 1;
	}

	/// <summary>A blank placeholder: a name.</summary>
	public class Sprite : Object { }

	public class TextMesh : Component {
		public string text;
	}

	public class Camera : Behaviour {
		/// <summary>The active object tagged MainCamera that has a Camera.</summary>
		public static Camera main {
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public static class AudioListener {
		public static float volume = 1;
		public static bool pause;
	}

	/// <summary>Plays nothing: isPlaying stays true until the clip's length has passed in scaled time.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		float end = -1;

		public bool isPlaying { get { return Time.time < end; } }
		public void Play() { end = clip == null ? -1 : Time.time + clip.length; }
		public void Stop() { end = -1; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("sound " + clip); }
	}

	/// <summary>Holds its clips; the one playing counts as playing until its length has passed in scaled time.</summary>
	public class Animation : Behaviour {
		public AnimationClip[] clips = new AnimationClip[0];
		public AnimationClip playing;
		float end;

		public bool isPlaying { get { return playing != null && Time.time < end; } }
		public bool IsPlaying(string name) { return isPlaying && playing.name == name; }
		public void Play(string name) {
			AnimationClip clip = clips.FirstOrDefault(c => c.name == name);
			if (clip == null) {
				Debug.Log("Animation " + this.name + " has no clip " + name);
				return;
			}
			playing = clip;
			end = Time.time + clip.length;
		}
	}

	/// <summary>A sphere: a radius and an isTrigger flag.</summary>
	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	/// <summary>The ground is y = 0.</summary>
	public class CharacterController : Collider {
		public bool isGrounded;

		public void Move(Vector3 motion) {
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
		}
	}

	public static class Physics {
		/// <summary>Colliders of active objects whose position lies within radius plus their own.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius) {
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>())
				.Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
		}
	}
}
