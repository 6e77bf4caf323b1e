// Stand-in for Unity's physics (UnityEngine): box colliders, the character controller, rigid bodies that
// move by their velocity, and ray casts against the boxes of active scene objects. No gravity or solving.
using System;

namespace UnityEngine
{
	// A box: center offset (turned with the transform) and size, axis aligned in the world.
	public class Collider : Component
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		public bool enabled = true;
		public Bounds bounds => new Bounds(transform.position + transform.rotation * center, size);
		public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider
	{
		public CharacterController() { size = new Vector3(1, 2, 1); }

		// Moves by speed x deltaTime on x and z, then reports each box it overlaps (a still one walks into none).
		public bool SimpleMove(Vector3 speed)
		{
			Step(new Vector3(speed.x, 0, speed.z) * Time.deltaTime);
			return true;
		}
		void Step(Vector3 motion)
		{
			if (!enabled || motion == Vector3.zero) return;
			transform.position = transform.position + motion;
			Bounds own = bounds;
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = o as Collider;
				if (c == null || c == this || !c.enabled || c.gameObject == gameObject) continue;
				Bounds b = c.bounds;
				if (!own.Intersects(b)) continue;
				Vector3 lo = b.min, hi = b.max, p = own.center;
				var hit = new ControllerColliderHit
				{
					controller = this, collider = c, moveDirection = motion.normalized, moveLength = motion.magnitude,
					point = new Vector3(Mathf.Clamp(p.x, lo.x, hi.x), Mathf.Clamp(p.y, lo.y, hi.y), Mathf.Clamp(p.z, lo.z, hi.z)),
				};
				gameObject.Send("OnControllerColliderHit", hit, false);
			}
		}
	}

	public class ControllerColliderHit
	{
		public CharacterController controller { get; internal set; }
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public Vector3 moveDirection { get; internal set; }
		public float moveLength { get; internal set; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
		public bool isKinematic;
		public float mass = 1;
		public void AddForce(Vector3 force) { velocity = velocity + force * (Time.fixedDeltaTime / mass); }
		internal override void EngineTick()
		{
			if (!isKinematic) transform.position = transform.position + velocity * Time.deltaTime;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
			Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);

		// The nearest enabled box on an active object, in the mask, that the ray enters ahead of its
		// origin within maxDistance; a box holding the origin is skipped.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			if (ray.direction.sqrMagnitude == 0) return false;
			float best = float.PositiveInfinity;
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = o as Collider;
				if (c == null || !c.enabled || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
				Bounds b = c.bounds;
				if (b.Contains(ray.origin) || !b.IntersectRay(ray, out float d, out Vector3 n)) continue;
				if (d > maxDistance || d >= best) continue;
				best = d;
				hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = n };
			}
			return hitInfo.collider != null;
		}
	}
}
