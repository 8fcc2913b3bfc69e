// Stand-in for the Unity engine: vectors, colours, time, input, screen, logs, scene loading and
// PlayerPrefs (kept in a file, so progress survives a restart).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude => (float)Math.Sqrt(x * x + y * y);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero => new Vector3(0, 0, 0);
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color grey => new Color(0.5f, 0.5f, 0.5f);
		public static Color white => new Color(1, 1, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static float Sign(float f) => f >= 0 ? 1 : -1;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time
	{
		/// <summary>
		/// This is a fixed 1/60 of a second, unlike Unity, which measures each frame's real
		/// duration.
		/// </summary>
		public static float deltaTime { get; } = 1f / 60;
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 720x1280 here, unlike Unity, which reports the real window
		/// or display size.
		/// </summary>
		public static int width { get; } = 720;
		public static int height { get; } = 1280;
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began }
	public struct Touch { public TouchPhase phase; }

	// No touch screen here: the host hands drags to the scripts and presses keys.
	public static class Input
	{
		public static int touchCount => 0;
		public static Touch GetTouch(int index) => throw new ArgumentOutOfRangeException(nameof(index));
		public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public enum SystemLanguage { English, French }

	public static class Application
	{
		/// <summary>
		/// Any UI language other than French gives English here, unlike Unity, which can report
		/// many more languages.
		/// </summary>
		public static SystemLanguage systemLanguage =>
			CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "fr" ? SystemLanguage.French : SystemLanguage.English;

		// The scene is built at the start of the next frame by the loader the host registered.
		public static void LoadLevel(string name) => Host.pendingScene = name;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static string FilePath => Environment.GetEnvironmentVariable("FOOTBALL_PLAYERPREFS") ??
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Football", "PlayerPrefs.txt");

		static Dictionary<string, int> Values => values ??= File.Exists(FilePath)
			? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void DeleteAll() => Values.Clear();

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public class HideInInspectorAttribute : Attribute { }
	public class WaitForEndOfFrame { }
}
