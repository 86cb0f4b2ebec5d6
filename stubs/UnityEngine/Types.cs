// Stand-in for the Unity engine (plain, not Unity's code): values, platform services and the
// components src/ reads. Audio, animation and particles only record their state, to be read back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 1e-9f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	/// <summary>A rotation kept as its Euler angles.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
		public override string ToString() { return eulerAngles.ToString(); }
	}

	public static class Time
	{
		public static float time { get { return (float)Host.time; } }
		public static float deltaTime { get { return Host.FrameTime; } }
	}

	public static class Random
	{
		static System.Random generator = new System.Random(0);
		public static void InitState(int seed) { generator = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>A desktop value unless the host sets another.</summary>
		public static RuntimePlatform platform { get; set; }
		public static void LoadLevel(string name) { Host.RequestLevel(name); }
		public static void LoadLevel(int index) { Host.RequestLevel(index); }
		public static void OpenURL(string url) { Host.OpenedUrls.Add(url); }
	}

	public static class Input
	{
		/// <summary>Set by the host, as a pointer would.</summary>
		public static Vector3 mousePosition { get; set; }
	}

	public class Camera
	{
		public static Camera main { get; } = new Camera();
		/// <summary>Screen x, y are world x, y.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return new Vector3(position.x, position.y, 0); }
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public static class Resources
	{
		/// <summary>The art is missing: each path gives a blank placeholder named after it.</summary>
		public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>Every clip given to PlayOneShot, in order.</summary>
		public List<AudioClip> oneShots { get; private set; } = new List<AudioClip>();

		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
		internal override void ResetClone() { oneShots = new List<AudioClip>(); }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
		internal override void ResetClone() { bools = new Dictionary<string, bool>(bools); }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class CanvasGroup : Component
	{
		public bool blocksRaycasts = true;
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		/// <summary>The box in the world: the object's position, and the size times its scale.</summary>
		internal Vector3[] WorldBox()
		{
			return new[] { transform.position, Vector3.Scale(size, transform.lossyScale) };
		}

		/// <summary>Two boxes overlap with area; one of zero area overlaps nothing.</summary>
		internal static bool Overlap(Vector3[] a, Vector3[] b)
		{
			float wa = Math.Abs(a[1].x), ha = Math.Abs(a[1].y), wb = Math.Abs(b[1].x), hb = Math.Abs(b[1].y);
			if (wa * ha == 0 || wb * hb == 0) return false;
			return Math.Abs(a[0].x - b[0].x) * 2 < wa + wb && Math.Abs(a[0].y - b[0].y) * 2 < ha + hb;
		}
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>Imported by scripts; nothing in it is called.</summary>
	public class EventSystem { }
}

namespace UnityEngine.Advertisements
{
	/// <summary>Imported by scripts; nothing in it is called.</summary>
	public static class Advertisement { }
}
