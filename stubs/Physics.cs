// Stand-in for UnityEngine's physics: box colliders and rigidbodies that hold their state. The
// engine's contacts step (Engine.cs) reports overlaps; nothing is moved by physics.
namespace UnityEngine
{
	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
		public Vector3 velocity;

		// A mass of 1: an impulse adds straight to the velocity.
		public void AddForce (Vector3 force, ForceMode mode) => velocity = velocity + force;
	}

	// A box of the given size around its object's position.
	public class Collider : Component
	{
		public Vector3 size = new Vector3 (1, 1, 1);
		public bool isTrigger;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;

		public Transform transform => collider.transform;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}
}
