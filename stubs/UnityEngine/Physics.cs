// Stand-in for Unity (not served by any registry): plain physics. Colliders are boxes along the
// world axes, centred on their objects, and a body is taken as a point at its position.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1, drag, angularDrag = 0.05f, maxAngularVelocity = 7;
		public bool useGravity = true, isKinematic;
		public Vector3 velocity, angularVelocity, centerOfMass;
		public int solverIterations = 6;
		Vector3? inertia;
		Vector3 force, torque;
		readonly List<Collider> touching = new List<Collider>();

		/// <summary>
		/// Without a set value this stub gives mass on each axis, whereas Unity computes the tensor
		/// from the body's colliders and mass.
		/// </summary>
		public Vector3 inertiaTensor { get { return inertia ?? new Vector3(mass, mass, mass); } set { inertia = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void AddRelativeForce(Vector3 relativeForce) { force += transform.rotation * relativeForce; }
		public void AddRelativeTorque(Vector3 relativeTorque) { torque += relativeTorque; }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

		internal void Integrate(float dt)
		{
			if (!isKinematic)
			{
				Quaternion rot = transform.rotation;
				velocity += (force / mass + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
				velocity *= Math.Max(0, 1 - drag * dt);
				transform.position += velocity * dt;
				Vector3 I = inertiaTensor;
				Vector3 local = Quaternion.Inverse(rot) * angularVelocity + new Vector3(torque.x / I.x, torque.y / I.y, torque.z / I.z) * dt;
				angularVelocity = rot * local * Math.Max(0, 1 - angularDrag * dt);
				if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
				float degrees = angularVelocity.magnitude * dt * Mathf.Rad2Deg;
				if (degrees > 0) transform.rotation = (Quaternion.AngleAxis(degrees, angularVelocity) * rot).Normalized();
			}
			force = torque = Vector3.zero;
		}

		internal void Contacts(IEnumerable<BoxCollider> boxes)
		{
			Collider own = GetComponent<Collider>();
			touching.RemoveAll(box => !box.gameObject.activeInHierarchy);
			foreach (BoxCollider box in boxes)
			{
				Transform t = box.transform;
				while (t != null && t != transform) t = t.parent;
				if (t != null) continue;
				Vector3 p = transform.position;
				bool was = touching.Contains(box);
				if (box.isTrigger)
				{
					bool inside = box.Contains(p, 0);
					if (inside == was) continue;
					string message = inside ? "OnTriggerEnter" : "OnTriggerExit";
					if (inside) touching.Add(box); else touching.Remove(box);
					gameObject.SendMessage(message, box);
					box.gameObject.SendMessage(message, own);
				}
				else if (!isKinematic && box.Contains(p, 0) && p.y < box.top)
				{
					if (!was)
					{
						touching.Add(box);
						gameObject.SendMessage("OnCollisionEnter", new Collision(velocity, box.gameObject));
						box.gameObject.SendMessage("OnCollisionEnter", new Collision(velocity, gameObject));
					}
					// A point body inside a solid box is lifted onto its top with all velocity
					// cleared, whereas Unity pushes bodies out along the contact normal and keeps
					// motion along the surface.
					transform.position = new Vector3(p.x, box.top, p.z);
					velocity = Vector3.zero;
				}
				else if (was && !box.Contains(p, 0.01f)) touching.Remove(box);
			}
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal float top { get { return transform.position.y + size.y / 2; } }

		internal bool Contains(Vector3 p, float above)
		{
			Vector3 d = p - transform.position;
			return Math.Abs(d.x) <= size.x / 2 && Math.Abs(d.z) <= size.z / 2 && d.y >= -size.y / 2 && d.y <= size.y / 2 + above;
		}

		// The distance along the ray at which it goes into the box from outside or from its surface,
		// or -1 if it doesn't.
		internal float Enter(Vector3 origin, Vector3 direction)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { origin.x - transform.position.x, origin.y - transform.position.y, origin.z - transform.position.z };
			float[] d = { direction.x, direction.y, direction.z };
			float[] half = { size.x / 2, size.y / 2, size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (Math.Abs(o[i]) > half[i]) return -1;
					continue;
				}
				float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near >= 0 && near <= far ? near : -1;
		}
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public GameObject gameObject;

		public Collision(Vector3 relativeVelocity, GameObject gameObject)
		{
			this.relativeVelocity = relativeVelocity;
			this.gameObject = gameObject;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		static BoxCollider[] Boxes()
		{
			return PlayerLoop.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).ToArray();
		}

		// After the fixed step's FixedUpdates: every active body moves, then meets the boxes.
		internal static void Step(float dt)
		{
			BoxCollider[] boxes = Boxes();
			foreach (Rigidbody body in PlayerLoop.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToArray())
			{
				body.Integrate(dt);
				body.Contacts(boxes);
			}
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = -1;
			foreach (BoxCollider box in Boxes())
			{
				float distance = box.Enter(origin, direction.normalized);
				if (distance >= 0 && distance <= maxDistance && (nearest < 0 || distance < nearest)) nearest = distance;
			}
			if (nearest < 0) return false;
			hitInfo.point = origin + direction.normalized * nearest;
			return true;
		}
	}

	public struct RaycastHit2D
	{
		public Collider collider;
	}

	// There are no 2D colliders in the stand-in, so a 2D ray finds nothing.
	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return new RaycastHit2D(); }
	}
}
