// Stand-in for UnityEngine's value types and static services: Vector3, Quaternion, Mathf, Time,
// Debug, Input (set by the start for each frame) and PlayerPrefs (ints kept in a small file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 left => new Vector3 (-1, 0, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	}

	// Rotations are not modelled: only yaw, through Transform.localEulerAngles.
	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion ();
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max) => Math.Min (Math.Max (value, min), max);

		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp (t, 0, 1);
	}

	public static class Time
	{
		public static float deltaTime => 1 / 60f;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public enum KeyCode { A }

	public static class Input
	{
		public static bool mouseHeld, mouseUp;
		public static string keyDown;

		public static bool GetMouseButton (int button) => mouseHeld;

		public static bool GetMouseButtonUp (int button) => mouseUp;

		public static bool GetKeyDown (KeyCode key) => key.ToString () == keyDown;
	}

	// Each SetInt is written to the file at once, one "key value" a line. The path can be set, or
	// given in the environment as PLAYERPREFS.
	public static class PlayerPrefs
	{
		public static string path = Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".parking-playerprefs");

		static Dictionary<string, int> Read () => File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split (' ')).ToDictionary (l => l [0], l => int.Parse (l [1])) : new Dictionary<string, int> ();

		public static int GetInt (string key) => Read ().GetValueOrDefault (key);

		public static void SetInt (string key, int value)
		{
			Dictionary<string, int> values = Read ();
			values [key] = value;
			File.WriteAllLines (path, values.Select (v => v.Key + " " + v.Value));
		}

		public static void Save () { }
	}
}
