// Stand-in for Unity's physics, written from the game's calls so that its scripts run outside Unity: boxes
// without rotation, gravity, contacts with their messages, and the push out of static colliders.
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled { get; set; } = true;

		public bool isTrigger { get; set; }

		public Rigidbody attachedRigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		/// <summary>
		/// The world box; empty while disabled.
		/// </summary>
		public Bounds bounds
		{
			get { return enabled ? WorldBounds() : new Bounds(Vector3.zero, Vector3.zero); }
		}

		internal abstract Bounds WorldBounds();
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center { get; set; }

		public Vector3 size { get; set; } = Vector3.one;

		internal override Bounds WorldBounds()
		{
			Vector3 scale = transform.lossyScale;
			return new Bounds(transform.position + Vector3.Scale(center, scale), Vector3.Scale(size, scale));
		}
	}

	public enum ForceMode
	{
		Impulse
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }

		public float mass { get; set; } = 1.0f;

		public bool useGravity { get; set; } = true;

		public bool isKinematic { get; set; }

		public bool detectCollisions { get; set; } = true;

		/// <summary>
		/// An impulse changes the velocity by force / mass.
		/// </summary>
		public void AddForce(Vector3 in_force, ForceMode in_mode)
		{
			velocity += in_force / mass;
		}

		/// <summary>
		/// Pushes away from the explosion, lifted by in_upwardsModifier, falling off linearly to nothing at
		/// in_radius.
		/// </summary>
		public void AddExplosionForce(float in_force, Vector3 in_position, float in_radius, float in_upwardsModifier, ForceMode in_mode)
		{
			float distance = (transform.position - in_position).magnitude;
			if (distance <= in_radius)
			{
				Vector3 direction = (transform.position - (in_position - Vector3.up * in_upwardsModifier)).normalized;
				AddForce(direction * in_force * (1.0f - distance / in_radius), in_mode);
			}
		}
	}

	public struct ContactPoint
	{
		public Vector3 normal;
	}

	public sealed class Collision
	{
		public GameObject gameObject { get; internal set; }

		public ContactPoint[] contacts { get; internal set; }
	}

	public static class Physics
	{
		public static readonly Vector3 gravity = new Vector3(0.0f, -9.81f, 0.0f);

		/// <summary>
		/// The pairs in contact at the last step, with the contact normal toward the first (none for triggers).
		/// </summary>
		private static Dictionary<(Collider, Collider), Vector3?> s_contacts = new Dictionary<(Collider, Collider), Vector3?>();

		public static Collider[] OverlapSphere(Vector3 in_center, float in_radius)
		{
			return ActiveColliders().FindAll(collider =>
			{
				Bounds bounds = collider.bounds;
				Vector3 closest = in_center;
				for (int axis = 0; axis < 3; axis++)
				{
					closest[axis] = Mathf.Clamp(in_center[axis], bounds.min[axis], bounds.max[axis]);
				}
				return (closest - in_center).sqrMagnitude <= in_radius * in_radius;
			}).ToArray();
		}

		private static List<Collider> ActiveColliders()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject gameObject in Engine.s_objects)
			{
				if (gameObject.activeInHierarchy)
				{
					colliders.AddRange(System.Array.FindAll(gameObject.GetComponents<Collider>(), collider => collider.enabled));
				}
			}
			return colliders;
		}

		internal static void Simulate(float in_deltaTime)
		{
			foreach (GameObject gameObject in Engine.s_objects.ToArray())
			{
				Rigidbody body = gameObject.GetComponent<Rigidbody>();
				if (body != null && gameObject.activeInHierarchy && !body.isKinematic)
				{
					if (body.useGravity)
					{
						body.velocity += gravity * in_deltaTime;
					}
					body.transform.position += body.velocity * in_deltaTime;
				}
			}

			Dictionary<(Collider, Collider), Vector3?> contacts = new Dictionary<(Collider, Collider), Vector3?>();
			List<Collider> colliders = ActiveColliders();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i];
					Collider b = colliders[j];
					if (a.gameObject != b.gameObject && Detects(a, b) && Touch(a, b, out Vector3 normal, out float depth))
					{
						Vector3? contactNormal = null;
						if (!a.isTrigger && !b.isTrigger)
						{
							contactNormal = normal;
							PushOut(a, b, normal, depth);
						}
						contacts[(a, b)] = contactNormal;
						Send(a, b, s_contacts.ContainsKey((a, b)) ? "Stay" : "Enter", contactNormal);
					}
				}
			}
			foreach (KeyValuePair<(Collider, Collider), Vector3?> contact in s_contacts)
			{
				Collider a = contact.Key.Item1;
				Collider b = contact.Key.Item2;
				if (!contacts.ContainsKey(contact.Key) && a != null && b != null)
				{
					Send(a, b, "Exit", contact.Value);
				}
			}
			s_contacts = contacts;
		}

		/// <summary>
		/// One of the two must be on a body that detects collisions, and neither on one that does not.
		/// </summary>
		private static bool Detects(Collider in_a, Collider in_b)
		{
			Rigidbody a = in_a.attachedRigidbody;
			Rigidbody b = in_b.attachedRigidbody;
			return (a != null || b != null) && (a == null || a.detectCollisions) && (b == null || b.detectCollisions);
		}

		/// <summary>
		/// Whether the boxes overlap or touch; the normal points toward in_a along the axis of least overlap.
		/// </summary>
		private static bool Touch(Collider in_a, Collider in_b, out Vector3 out_normal, out float out_depth)
		{
			Bounds a = in_a.bounds;
			Bounds b = in_b.bounds;
			out_normal = Vector3.zero;
			out_depth = float.MaxValue;
			for (int axis = 0; axis < 3; axis++)
			{
				float overlap = System.Math.Min(a.max[axis], b.max[axis]) - System.Math.Max(a.min[axis], b.min[axis]);
				if (overlap < -1e-4f)
				{
					return false;
				}
				if (overlap < out_depth)
				{
					out_depth = System.Math.Max(overlap, 0.0f);
					out_normal = Vector3.zero;
					out_normal[axis] = a.center[axis] >= b.center[axis] ? 1.0f : -1.0f;
				}
			}
			return true;
		}

		/// <summary>
		/// A body that is not kinematic leaves a collider with no body, losing its velocity into it.
		/// </summary>
		private static void PushOut(Collider in_a, Collider in_b, Vector3 in_normal, float in_depth)
		{
			Rigidbody a = in_a.attachedRigidbody;
			Rigidbody b = in_b.attachedRigidbody;
			Rigidbody moved = a != null && !a.isKinematic && b == null ? a : b != null && !b.isKinematic && a == null ? b : null;
			if (moved != null)
			{
				Vector3 normal = moved == a ? in_normal : -in_normal;
				moved.transform.position += normal * in_depth;
				moved.velocity -= normal * System.Math.Min(Vector3.Dot(moved.velocity, normal), 0.0f);
			}
		}

		private static void Send(Collider in_a, Collider in_b, string in_phase, Vector3? in_normal)
		{
			if (in_normal == null)
			{
				in_a.gameObject.Message("OnTrigger" + in_phase, in_b);
				in_b.gameObject.Message("OnTrigger" + in_phase, in_a);
				return;
			}
			Vector3 normal = in_normal.Value;
			in_a.gameObject.Message("OnCollision" + in_phase, new Collision { gameObject = in_b.gameObject, contacts = new[] { new ContactPoint { normal = normal } } });
			in_b.gameObject.Message("OnCollision" + in_phase, new Collision { gameObject = in_a.gameObject, contacts = new[] { new ContactPoint { normal = -normal } } });
		}
	}
}
