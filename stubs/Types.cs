// Stand-in for the Unity engine (not the real engine): value types, maths, time, input, screen, settings store,
// resources and the application, only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0f) { }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		/// <summary>The engine's near-equality.</summary>
		public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		/// <summary>
		/// Prints the full float values, while Unity's Vector3.ToString rounds them to a fixed few
		/// decimals.
		/// </summary>
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	/// <summary>A touch on the screen; the scripts only declare one.</summary>
	public struct Touch
	{
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			if (Math.Abs(target - current) <= maxDelta) return target;
			return current + Math.Sign(target - current) * maxDelta;
		}

		public static float DeltaAngle(float current, float target)
		{
			float delta = (target - current) % 360f;
			if (delta < 0f) delta += 360f;
			if (delta > 180f) delta -= 360f;
			return delta;
		}

		public static float MoveTowardsAngle(float current, float target, float maxDelta)
		{
			float delta = DeltaAngle(current, target);
			if (-maxDelta < delta && delta < maxDelta) return target;
			return MoveTowards(current, current + delta, maxDelta);
		}
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so every run draws the same sequence until Seed is called; Unity seeds
		/// its generator differently on each start.
		/// </summary>
		static System.Random generator = new System.Random(0);
		internal static void Seed(int seed) { generator = new System.Random(seed); }
		/// <summary>The top is excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		/// <summary>
		/// Never returns max, since NextDouble stays below 1; Unity's float Range can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.FrameStep * timeScale; } }
		public static float time { get { return Engine.time; } }
		/// <summary>
		/// Gives the same value as time; in Unity this is real time since startup, unaffected by
		/// timeScale.
		/// </summary>
		public static float realtimeSinceStartup { get { return Engine.time; } }
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768 whatever the display; Unity reports the actual screen or window
		/// size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public enum KeyCode { None = 0, Return = 13, Escape = 27, R = 114, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

	/// <summary>Keys and the mouse as the host sets them: a press holds for the one frame the host gives it.</summary>
	public static class Input
	{
		static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
		static bool pendingDown, pendingUp, down, up;
		static Vector3 pendingPosition, position;

		public static void PressKey(KeyCode key) { pendingKeys.Add(key); }

		public static void SetMouse(Vector3 screenPosition, bool buttonDown, bool buttonUp)
		{
			pendingPosition = screenPosition;
			pendingDown = buttonDown;
			pendingUp = buttonUp;
		}

		internal static void Clear()
		{
			pendingKeys.Clear();
			keys.Clear();
			pendingDown = pendingUp = down = up = false;
			pendingPosition = position = Vector3.zero;
		}

		internal static void BeginFrame()
		{
			HashSet<KeyCode> swap = keys;
			keys = pendingKeys;
			pendingKeys = swap;
			down = pendingDown;
			up = pendingUp;
			position = pendingPosition;
			pendingDown = pendingUp = false;
		}

		internal static void EndFrame()
		{
			keys.Clear();
			down = up = false;
		}

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// Only button 0 is modelled, and buttons 1 and 2 always read false; Unity reports those
		/// buttons too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static Vector3 mousePosition { get { return position; } }
	}

	/// <summary>Settings kept by key; with a FilePath set, every change is written to that file.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		public static string FilePath
		{
			get { return file; }
			set
			{
				file = value;
				values.Clear();
				if (file == null || !File.Exists(file)) return;
				foreach (string line in File.ReadAllLines(file))
				{
					string[] part = line.Split(new[] { ' ' }, 3);
					if (part.Length < 3) continue;
					if (part[0] == "i") values[part[1]] = int.Parse(part[2], CultureInfo.InvariantCulture);
					else if (part[0] == "f") values[part[1]] = float.Parse(part[2], CultureInfo.InvariantCulture);
					else values[part[1]] = part[2];
				}
			}
		}

		internal static void Clear()
		{
			file = null;
			values.Clear();
		}

		static void Set(string key, object value)
		{
			values[key] = value;
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
			{
				string kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				lines.Add(kind + " " + pair.Key + " " + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(file, lines);
		}

		static T Get<T>(string key, T fallback)
		{
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : fallback;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
	}

	/// <summary>Assets by path: prefabs the host registers, else text files under DataFolder.</summary>
	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static string DataFolder;

		public static void Add(string path, Object asset) { assets[path] = asset; }

		internal static void Clear() { assets.Clear(); }

		public static Object Load(string path)
		{
			Object asset;
			if (assets.TryGetValue(path, out asset)) return asset;
			foreach (string extension in new[] { ".xml", ".txt", "" })
			{
				string file = Path.Combine(DataFolder ?? "", path + extension);
				if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			}
			return null;
		}
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		internal static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}
}
