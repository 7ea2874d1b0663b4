// Stand-in for UnityEngine.SceneManagement: the start registers how each scene is built; a load
// asked for during a frame happens at its end (Engine.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static string pending, active;

		public static void Register (string name, Action build) => scenes [name] = build;

		public static void LoadScene (string name) => pending = name;

		public static Scene GetActiveScene () => new Scene { name = active };
	}
}
