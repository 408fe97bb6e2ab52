// Stand-in for Unity's physics (UnityEngine: Rigidbody, Collider, BoxCollider, Collision,
// RaycastHit, Physics, ForceMode), kept plain: a body moves by its velocity, slowed by drag, and
// turns only under torque; there is no gravity and no collision response. Colliders that start or
// stop overlapping (by their bounds) get the trigger and collision messages, as in Unity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag;
		public bool isKinematic;
		internal Vector3 force;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void MovePosition(Vector3 p) { position = p; }
		public void MoveRotation(Quaternion q) { transform.rotation = q; }
		public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.Impulse)
				velocity += f / mass;
			else
				force += f;
		}
		/// <summary>The body turns about the torque's axis at Unity's top angular speed, 7 radians a second.</summary>
		public void AddTorque(Vector3 torque) { angularVelocity = torque.normalized * 7; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		/// <summary>The world box that holds the collider's eight corners.</summary>
		public override Bounds bounds
		{
			get
			{
				var b = new Bounds(transform.TransformPoint(center), Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(center + Vector3.Scale(size / 2, new Vector3(i % 2 * 2 - 1, i / 2 % 2 * 2 - 1, i / 4 * 2 - 1))));
				return b;
			}
		}
	}

	public class Collision
	{
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform => collider.transform;
		public Rigidbody rigidbody => collider.attachedRigidbody;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static Collider[] Active() => Object.FindObjectsOfType<Collider>();

		/// <summary>The nearest collider along the ray, leaving out those that hold the origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			foreach (Collider c in Active())
			{
				Bounds b = c.bounds;
				if (b.Contains(origin))
					continue;
				float near = 0, far = maxDistance;
				for (int axis = 0; axis < 3 && near <= far; axis++)
				{
					float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
					float v = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
					float lo = axis == 0 ? b.min.x : axis == 1 ? b.min.y : b.min.z;
					float hi = axis == 0 ? b.max.x : axis == 1 ? b.max.y : b.max.z;
					if (Mathf.Abs(v) < 1e-8f)
					{
						if (o < lo || o > hi)
							far = -1;
						continue;
					}
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
				}
				if (near <= far && near < hit.distance)
					hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}

		/// <summary>Moves the bodies, then sends the messages of the pairs that began or ended touching.</summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>().Where(r => !r.isKinematic))
			{
				r.velocity += r.force / r.mass * dt;
				r.force = Vector3.zero;
				r.velocity *= Mathf.Max(0, 1 - r.drag * dt);
				r.position += r.velocity * dt;
				r.transform.rotation = Quaternion.AngleAxis(r.angularVelocity.magnitude * Mathf.Rad2Deg * dt, r.angularVelocity) * r.transform.rotation;
			}
			Collider[] all = Active();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb || !a.bounds.Intersects(b.bounds))
						continue;
					now.Add((a, b));
					if (contacts.Contains((a, b)))
						continue;
					if (a.isTrigger || b.isTrigger)
					{
						Send(a, "OnTriggerEnter", b);
						Send(b, "OnTriggerEnter", a);
					}
					else
					{
						Send(a, "OnCollisionEnter", new Collision { collider = b });
						Send(b, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			foreach (var (a, b) in contacts.Where(p => !now.Contains(p) && all.Contains(p.Item1) && all.Contains(p.Item2)).ToArray())
				if (a.isTrigger || b.isTrigger)
				{
					Send(a, "OnTriggerExit", b);
					Send(b, "OnTriggerExit", a);
				}
			contacts = now;
		}

		/// <summary>To the collider's object and to the object of its body, where that is another.</summary>
		static void Send(Collider c, string message, object arg)
		{
			Engine.Send(c.gameObject, message, arg);
			Rigidbody r = c.attachedRigidbody;
			if (r != null && r.gameObject != c.gameObject)
				Engine.Send(r.gameObject, message, arg);
		}
	}
}
