// Stand-in for the Unity engine's physics: box colliders, the character controller, rigidbodies,
// joints and raycasts. Nothing is simulated beyond what the scripts ask for.
using System.Linq;

namespace UnityEngine
{
	// An axis-aligned box of size around the transform's position.
	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal Vector3 Min { get { return transform.position - size / 2f; } }
		internal Vector3 Max { get { return transform.position + size / 2f; } }

		internal bool Overlaps(Collider other)
		{
			Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}

		internal bool Holds(Vector3 p)
		{
			Vector3 a = Min, b = Max;
			return p.x > a.x && p.x < b.x && p.y > a.y && p.y < b.y && p.z > a.z && p.z < b.z;
		}

		// Distance along the ray to the box (slab test), or -1 for a miss.
		internal float Cast(Ray ray)
		{
			float near = 0f, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { Min.x, Min.y, Min.z }, hi = { Max.x, Max.y, Max.z };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return -1f;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			return near <= far ? near : -1f;
		}
	}

	public class CapsuleCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		public Vector3 velocity { get; private set; }

		public bool isGrounded { get; private set; }

		// Moves the transform; downward motion stops on a solid collider below, which grounds it.
		public void Move(Vector3 motion)
		{
			isGrounded = false;
			if (motion.y < 0f)
			{
				float half = size.y / 2f;
				if (Physics.Cast(new Ray(transform.position, -Vector3.up), half - motion.y, ~0, this, out RaycastHit hit))
				{
					motion.y = -System.Math.Max(0f, hit.distance - half);
					isGrounded = true;
				}
			}
			transform.position += motion;
			velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			if (Vector3.Distance(transform.position, explosionPosition) <= explosionRadius)
			{
				velocity += (transform.position - explosionPosition).normalized * explosionForce;
			}
		}
	}

	public class Joint : Component
	{
	}

	public class CharacterJoint : Joint
	{
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = ~0)
		{
			return Raycast(new Ray(origin, direction), out RaycastHit hit, maxDistance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = ~0)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = ~0)
		{
			return Cast(ray, maxDistance, layerMask, null, out hitInfo);
		}

		// The nearest enabled collider of an active object within reach and mask; a collider holding
		// the origin is not hit. With a mover given, triggers and the mover itself are skipped.
		internal static bool Cast(Ray ray, float maxDistance, int layerMask, Collider mover, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in EngineHost.LiveObjects().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.components.OfType<Collider>()))
			{
				if (!c.enabled || c == mover || (mover != null && c.isTrigger) || c.Holds(ray.origin)) continue;
				float d = c.Cast(ray);
				if (d >= 0f && d <= maxDistance && d < hitInfo.distance)
				{
					hitInfo = new RaycastHit { point = ray.origin + ray.direction * d, distance = d, collider = c };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
