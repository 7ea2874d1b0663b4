// Stand-in for the Unity engine's player loop; not a Unity type. It holds the loaded scene's objects
// and plays one frame of 1/60 s: Awake and OnEnable, Start, FixedUpdate, contacts, Update,
// coroutines, LateUpdate, the destroys asked for, then a scene load asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal static double time;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> destroys = new List<Object> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		// Takes an object and its children out of the scene, to be kept as a prefab.
		public static GameObject Prefab (GameObject prefab)
		{
			prefab.Leave (false);
			return prefab;
		}

		public static void Frame ()
		{
			time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour> (false).Where (b => !b.awoken)) {
				behaviour.awoken = true;
				Call (behaviour, "Awake");
				Call (behaviour, "OnEnable");
			}
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour> (false).Where (b => b.awoken && !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			Call ("FixedUpdate");
			Contacts ();
			Call ("Update");
			foreach (Coroutine coroutine in coroutines.ToList ()) {
				coroutine.Step ();
			}
			Call ("LateUpdate");
			foreach (Object destroyed in destroys) {
				if (destroyed is GameObject gameObject) {
					gameObject.Leave (true);
				} else {
					Component component = (Component)destroyed;
					component.gameObject.components.Remove (component);
					component.destroyed = true;
				}
			}
			destroys.Clear ();
			string scene = SceneManager.pending;
			if (scene != null) {
				SceneManager.pending = null;
				foreach (GameObject gameObject in objects.Where (o => o.transform.parent == null).ToList ()) {
					gameObject.Leave (true);
				}
				coroutines.Clear ();
				touching.Clear ();
				SceneManager.active = scene;
				SceneManager.scenes [scene] ();
				Frame ();
			}
		}

		internal static List<T> Live<T> (bool includeInactive)
		{
			return objects.Where (o => includeInactive || o.activeInHierarchy).SelectMany (o => o.components).OfType<T> ().ToList ();
		}

		static void Call (string message)
		{
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour> (false)) {
				Call (behaviour, message);
			}
		}

		// Scripts' messages are private methods, called by name as Unity does.
		static void Call (MonoBehaviour behaviour, string message, params object[] args)
		{
			if (behaviour.destroyed || !behaviour.gameObject.activeInHierarchy) {
				return;
			}
			MethodInfo method = behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Two boxes that start to overlap send OnTriggerEnter to both sides if either is a trigger,
		// else OnCollisionEnter.
		static void Contacts ()
		{
			List<Collider> colliders = Live<Collider> (false);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					Vector3 p = a.transform.position, q = b.transform.position;
					if (!Overlap (p.x, a.size.x, q.x, b.size.x, out float x) || !Overlap (p.y, a.size.y, q.y, b.size.y, out float y) || !Overlap (p.z, a.size.z, q.z, b.size.z, out float z)) {
						continue;
					}
					now.Add ((a, b));
					if (touching.Contains ((a, b))) {
						continue;
					}
					if (a.isTrigger || b.isTrigger) {
						Send (a, "OnTriggerEnter", b);
						Send (b, "OnTriggerEnter", a);
					} else {
						ContactPoint[] contacts = { new ContactPoint { point = new Vector3 (x, y, z) } };
						Send (a, "OnCollisionEnter", new Collision { collider = b, contacts = contacts });
						Send (b, "OnCollisionEnter", new Collision { collider = a, contacts = contacts });
					}
				}
			}
			touching = now;
		}

		static bool Overlap (float a, float sizeA, float b, float sizeB, out float middle)
		{
			float low = Math.Max (a - sizeA / 2, b - sizeB / 2), high = Math.Min (a + sizeA / 2, b + sizeB / 2);
			middle = (low + high) / 2;
			return low < high;
		}

		static void Send (Collider to, string message, object arg)
		{
			foreach (MonoBehaviour behaviour in to.gameObject.components.OfType<MonoBehaviour> ().ToList ()) {
				Call (behaviour, message, arg);
			}
		}
	}
}
