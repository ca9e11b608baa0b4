// Stand-in of the Unity engine's physics (not the engine): rigidbodies integrated each fixed step,
// colliders as boxes around their object, rays, overlap tests, trigger and collision messages. A body is pushed out
// of a solid collider that no body carries (terrain, walls, targets) before the collision messages, which carry
// the velocities from before that; two bodies only get the messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public RigidbodyInterpolation interpolation;
		Vector3 m_Velocity, m_AngularVelocity, acceleration, angularAcceleration;
		internal bool sleeping;

		public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; sleeping = false; } }
		public Vector3 angularVelocity { get { return m_AngularVelocity; } set { m_AngularVelocity = value; sleeping = false; } }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			sleeping = false;
			switch (mode)
			{
				case ForceMode.Force: acceleration += force / mass; break;
				case ForceMode.Acceleration: acceleration += force; break;
				case ForceMode.Impulse: m_Velocity += force / mass; break;
				default: m_Velocity += force; break;
			}
		}
		public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force); }
		public void AddRelativeTorque(Vector3 torque)
		{
			sleeping = false;
			Vector3 inertia = Inertia;
			angularAcceleration += transform.rotation * new Vector3(torque.x / inertia.x, torque.y / inertia.y, torque.z / inertia.z);
		}
		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			AddForce(force);
			AddRelativeTorque(Quaternion.Inverse(transform.rotation) * Vector3.Cross(position - transform.position, force));
		}
		// Момент инерции вокруг осей тела: коробка его коллайдера, без коллайдера 1.
		Vector3 Inertia
		{
			get
			{
				BoxCollider box = GetComponent<BoxCollider>();
				if (!box) return Vector3.one;
				Vector3 s = box.size;
				return new Vector3(s.y * s.y + s.z * s.z, s.x * s.x + s.z * s.z, s.x * s.x + s.y * s.y) * (mass / 12f);
			}
		}
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
			Vector3 offset = transform.position - from;
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (distance > explosionRadius) return;
			AddForce(offset.normalized * explosionForce * (1f - distance / explosionRadius));
		}
		/// <summary>
		/// Sets the rotation at once; Unity's MoveRotation applies it during the next physics step.
		/// </summary>
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
		public void Sleep()
		{
			sleeping = true;
			m_Velocity = m_AngularVelocity = acceleration = angularAcceleration = Vector3.zero;
		}

		internal void Integrate(float dt)
		{
			if (sleeping) return;
			if (useGravity) acceleration += Physics.gravity;
			m_Velocity = (m_Velocity + acceleration * dt) * Mathf.Max(0f, 1f - drag * dt);
			m_AngularVelocity = (m_AngularVelocity + angularAcceleration * dt) * Mathf.Max(0f, 1f - angularDrag * dt);
			if (m_AngularVelocity.magnitude > 7f) m_AngularVelocity = m_AngularVelocity.normalized * 7f;
			acceleration = angularAcceleration = Vector3.zero;
			transform.position += m_Velocity * dt;
			float angle = m_AngularVelocity.magnitude * dt * Mathf.Rad2Deg;
			if (angle > 0f) transform.rotation = Quaternion.AngleAxis(angle, m_AngularVelocity) * transform.rotation;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		// Тело, к которому относится коллайдер: на его объекте или выше по иерархии.
		internal Rigidbody Body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.rigidbody) return t.gameObject.rigidbody;
				return null;
			}
		}
		/// <summary>
		/// A collider other than a box is a single point at its object's position here, unlike
		/// Unity, where each collider type has its own shape.
		/// </summary>
		internal virtual Vector3 Min { get { return transform.position; } }
		internal virtual Vector3 Max { get { return transform.position; } }

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			Vector3 min = Min, max = Max;
			return new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// The box ignores rotation and scale and stays axis-aligned around position plus center;
		/// Unity's BoxCollider turns and scales with its transform.
		/// </summary>
		internal override Vector3 Min { get { return transform.position + center - size / 2f; } }
		internal override Vector3 Max { get { return transform.position + center + size / 2f; } }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
		public Vector3 relativeVelocity { get; internal set; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get { return collider ? collider.Body : null; } }
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() { ignored.Clear(); touching.Clear(); }

		static List<Collider> Colliders()
		{
			var list = new List<Collider>();
			foreach (Collider c in PlayerLoop.FindComponents<Collider>())
				if (c.enabled) list.Add(c);
			return list;
		}

		/// <summary>
		/// Pairs can only be added here; Unity's IgnoreCollision also takes a flag that can undo
		/// the ignoring.
		/// </summary>
		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}

		internal static void Step(float dt)
		{
			foreach (Rigidbody body in PlayerLoop.FindComponents<Rigidbody>()) body.Integrate(dt);
			List<Collider> all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.Body, rb = b.Body;
					if ((!ra && !rb) || ra == rb || ignored.Contains((a, b)) || !Overlap(a, b)) continue;
					now.Add((a, b));
				}
			var hits = new Dictionary<(Collider, Collider), Collision[]>();
			foreach (var pair in now)
				if (!pair.Item1.isTrigger && !pair.Item2.isTrigger)
				{
					hits[pair] = new[] { Hit(pair.Item1, pair.Item2), Hit(pair.Item2, pair.Item1) };
					if (!pair.Item1.Body) PushOut(pair.Item2, pair.Item1);
					else if (!pair.Item2.Body) PushOut(pair.Item1, pair.Item2);
				}
			foreach (var pair in now)
			{
				bool enter = !touching.Contains(pair);
				if (pair.Item1.isTrigger || pair.Item2.isTrigger)
				{
					Send(pair.Item1, enter ? "OnTriggerEnter" : "OnTriggerStay", pair.Item2);
					Send(pair.Item2, enter ? "OnTriggerEnter" : "OnTriggerStay", pair.Item1);
				}
				else
				{
					Send(pair.Item1, enter ? "OnCollisionEnter" : "OnCollisionStay", hits[pair][0]);
					Send(pair.Item2, enter ? "OnCollisionEnter" : "OnCollisionStay", hits[pair][1]);
				}
			}
			// Only trigger pairs get an exit message; no OnCollisionExit is sent, unlike Unity.
			foreach (var pair in touching)
				if (!now.Contains(pair) && pair.Item1 && pair.Item2 && (pair.Item1.isTrigger || pair.Item2.isTrigger))
				{
					Send(pair.Item1, "OnTriggerExit", pair.Item2);
					Send(pair.Item2, "OnTriggerExit", pair.Item1);
				}
			touching = now;
		}

		// Сообщение идёт объекту коллайдера и объекту его тела, если это другой объект.
		static void Send(Collider to, string message, object value)
		{
			if (!to || !to.gameObject.activeInHierarchy) return;
			to.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
			Rigidbody body = to.Body;
			if (body && body.gameObject != to.gameObject) body.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
		}

		// Тело выходит из неподвижного коллайдера вдоль оси наименьшего перекрытия, его скорость внутрь гасится.
		static void PushOut(Collider self, Collider solid)
		{
			Rigidbody body = self.Body;
			if (!body || !solid) return;
			Vector3 amin = self.Min, amax = self.Max, bmin = solid.Min, bmax = solid.Max;
			Vector3 normal = Vector3.zero;
			float depth = Mathf.Infinity;
			for (int axis = 0; axis < 3; axis++)
			{
				float up = Get(bmax, axis) - Get(amin, axis), down = Get(amax, axis) - Get(bmin, axis);
				if (up < depth) { depth = up; normal = Axis(axis); }
				if (down < depth) { depth = down; normal = -Axis(axis); }
			}
			body.transform.position += normal * depth;
			float into = Vector3.Dot(body.velocity, normal);
			if (into < 0f) body.velocity -= normal * into;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		static Collision Hit(Collider self, Collider other)
		{
			// Each collision carries a single contact, the point of the other box nearest this
			// object's position, not contacts on the touching surfaces as in Unity.
			Vector3 point = other.ClosestPointOnBounds(self.transform.position);
			Vector3 normal = (self.transform.position - point).normalized;
			if (normal == Vector3.zero) normal = Vector3.up;
			Vector3 velocity = (other.Body ? other.Body.velocity : Vector3.zero) - (self.Body ? self.Body.velocity : Vector3.zero);
			return new Collision { collider = other, contacts = new[] { new ContactPoint { point = point, normal = normal } }, relativeVelocity = velocity };
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default(RaycastHit);
			direction = direction.normalized;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				Vector3 min = c.Min, max = c.Max;
				if (Inside(origin, min, max)) continue;
				float near = 0f, far = distance;
				Vector3 normal = Vector3.zero;
				bool hit = true;
				for (int axis = 0; axis < 3 && hit; axis++)
				{
					float o = Get(origin, axis), d = Get(direction, axis), lo = Get(min, axis), hi = Get(max, axis);
					if (Mathf.Abs(d) < 1e-8f) { hit = o >= lo && o <= hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					float sign = -1f;
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; sign = 1f; }
					if (t1 > near) { near = t1; normal = Axis(axis) * sign; }
					far = Mathf.Min(far, t2);
					hit = near <= far;
				}
				if (!hit || (found && near >= hitInfo.distance)) continue;
				found = true;
				hitInfo = new RaycastHit { point = origin + direction * near, normal = normal, distance = near, collider = c };
			}
			return found;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			var list = new List<Collider>();
			foreach (Collider c in Colliders())
				if (Vector3.Distance(c.ClosestPointOnBounds(position), position) <= radius) list.Add(c);
			return list.ToArray();
		}

		static bool Inside(Vector3 p, Vector3 min, Vector3 max)
		{
			return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
		}
		static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
		static Vector3 Axis(int axis) { return axis == 0 ? Vector3.right : axis == 1 ? Vector3.up : Vector3.forward; }
	}
}
