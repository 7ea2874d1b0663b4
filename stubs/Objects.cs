// Stand-in for UnityEngine's objects: Object, GameObject, Component, Transform, MonoBehaviour, and
// the coroutines that scripts start. Transforms hold positions and yaw only; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void Destroy (Object obj) => Engine.destroys.Add (obj);

		public static T FindObjectOfType<T> () where T : Object => Engine.Live<T> (false).FirstOrDefault ();

		public static T[] FindObjectsOfType<T> (bool includeInactive) where T : Object => Engine.Live<T> (includeInactive).ToArray ();

		// Copies the object with its children and components; fields that point inside the original
		// point into the copy.
		public static T Instantiate<T> (T original) where T : Object
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			source.Copy (null, copies).name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies.Where (p => p.Key is Component && !(p.Key is Transform))) {
				for (Type type = pair.Key.GetType (); type != typeof (Component) && type != typeof (MonoBehaviour); type = type.BaseType) {
					// Every instance field is copied, private ones too. Unity copies only
					// serialized fields.
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						field.SetValue (pair.Value, Copied (field.GetValue (pair.Key), copies));
					}
				}
			}
			return (T)copies [original];
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate (original);
			(copy as GameObject ?? ((Component)(Object)copy).gameObject).transform.position = position;
			return copy;
		}

		static object Copied (object value, Dictionary<Object, Object> copies)
		{
			if (value is Object[] array) {
				Object[] copy = (Object[])array.Clone ();
				for (int i = 0; i < copy.Length; i++) {
					copy [i] = (Object)Copied (array [i], copies);
				}
				return copy;
			}
			return value is Object obj && copies.ContainsKey (obj) ? copies [obj] : value;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only the flag changes here. Unity also sends OnEnable or OnDisable.
		/// </summary>
		public void SetActive (bool value) => active = value;

		/// <summary>
		/// Awake waits for the next Engine.Frame in this stub. Unity calls it during AddComponent
		/// on an active object.
		/// </summary>
		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

		Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		internal GameObject Copy (Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject (name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.parent = parent;
			// Only the local position is copied. The angles are left at zero, while Unity's copy
			// keeps the rotation.
			copy.transform.localPosition = transform.localPosition;
			copies [this] = copy;
			copies [transform] = copy.transform;
			foreach (Component component in components.Where (c => !(c is Transform))) {
				copies [component] = copy.AddComponent (component.GetType ());
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Copy (copy.transform, copies);
			}
			return copy;
		}

		// Leaves the scene with its children: destroyed, or kept aside as a prefab.
		internal void Leave (bool destroy)
		{
			Engine.objects.Remove (this);
			if (destroy) {
				transform.parent?.children.Remove (transform);
				components.ForEach (c => c.destroyed = true);
			}
			transform.children.ToList ().ForEach (child => child.gameObject.Leave (destroy));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool destroyed;

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public override string name {
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		Vector3 angles;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 position {
			// A child's position is its parent's position plus localPosition. Unlike Unity, parent
			// rotation and scale are ignored.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		// Read back in [0, 360), as Unity does.
		public Vector3 localEulerAngles {
			get => angles;
			set => angles = new Vector3 ((value.x % 360 + 360) % 360, (value.y % 360 + 360) % 360, (value.z % 360 + 360) % 360);
		}

		// Setting the parent keeps the world position.
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 world = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = world;
			}
		}

		public int childCount => children.Count;

		public Transform GetChild (int index) => children [index];
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add (coroutine);
			coroutine.Step ();
			return coroutine;
		}
	}

	// Runs to its next yield; it ends with the MonoBehaviour that started it.
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		double resume;

		internal void Step ()
		{
			if (Engine.time + 1e-6 < resume && !owner.destroyed && owner.gameObject.activeInHierarchy) {
				return;
			}
			if (owner.destroyed || !owner.gameObject.activeInHierarchy || !routine.MoveNext ()) {
				Engine.coroutines.Remove (this);
			} else {
				resume = Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 1e-5);
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}
}
