// Stand-in for the Unity engine: math, time, input, application, GUI, audio, animation, 2D physics components.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 right => new Vector2(1, 0);
		public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public float sqrMagnitude => x * x + y * y + z * z;
		/// <summary>
		/// A zero vector becomes NaN here, unlike Unity, which sets it to zero.
		/// </summary>
		public void Normalize() { this = this * (1 / (float)System.Math.Sqrt(sqrMagnitude)); }
		public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
		/// <summary>
		/// Leaves out z, unlike Unity, which prints all three parts.
		/// </summary>
		public override string ToString() => $"({x:0.00}, {y:0.00})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion { w = 1 };

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			double half = angle * System.Math.PI / 360;
			Vector3 v = axis * (float)System.Math.Sin(half);
			return new Quaternion { x = v.x, y = v.y, z = v.z, w = (float)System.Math.Cos(half) };
		}

		// v + 2w(q x v) + 2 q x (q x v)
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) => (int)System.Math.Round(f);
		public static float Abs(float f) => System.Math.Abs(f);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static void InitState(int seed) { random = new System.Random(seed); }
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time
	{
		public const float step = 0.02f;
		public static float timeScale = 1;
		/// <summary>
		/// A fixed 0.02 seconds a frame scaled by timeScale, unlike Unity, which measures the real
		/// time of each frame.
		/// </summary>
		public static float deltaTime => step * timeScale;
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public class GUIStyle { }

	public class GUISkin { }

	public static class GUI
	{
		public static GUISkin skin;
		public static List<Rect> boxes = new List<Rect>(); // the boxes of the last frame, for the host

		/// <summary>
		/// Only records where the box would go; nothing is drawn, unlike Unity.
		/// </summary>
		public static void Box(Rect position, string text, GUIStyle style) { boxes.Add(position); }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static System.Action<int> levelBuilder; // the host's scene of each level
		public static int loadedLevel;
		public static bool quitting;
		internal static int levelToLoad = -1;

		public static void LoadLevel(int index) { levelToLoad = index; }
		/// <summary>
		/// Only sets a flag that the host loop reads, unlike Unity, which ends the player.
		/// </summary>
		public static void Quit() { quitting = true; }
	}

	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> buttonsDown = new HashSet<string>();
		public static Vector3 acceleration;

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
	}

	public class AudioClip { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetFloat(string name, float value) { values[name] = value; }
		public void SetBool(string name, bool value) { values[name] = value; }
	}

	public class Rigidbody2D : Component
	{
		public float gravityScale = 1;
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class Canvas : Behaviour { }
}
