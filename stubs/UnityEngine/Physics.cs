// Stand-in for Unity's physics, in its plainest form: rigidbodies with forces, drag and gravity; box and sphere
// colliders; a body (a sphere) is pushed out of solids it enters, gets OnCollisionEnter when it starts touching a
// solid and OnTriggerEnter / OnTriggerStay while it is in a trigger; raycasts against every collider.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		internal HashSet<Collider> touching = new HashSet<Collider>(), inside = new HashSet<Collider>();

		// Bodies weigh 1, so a force moves them as an acceleration does, and an impulse as a change of velocity.
		public void AddForce(Vector3 force, ForceMode mode) =>
			velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Physics.step : force;
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;
		internal Vector3 Center => transform.position;
		/// <summary>The point of the collider nearest to p (p itself when p is inside).</summary>
		internal abstract Vector3 Closest(Vector3 p);
		/// <summary>Where a ray from origin along the unit direction first meets the collider, if it does.</summary>
		internal abstract float? Cast(Vector3 origin, Vector3 direction);
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal override Vector3 Closest(Vector3 p)
		{
			Vector3 c = Center, h = size / 2;
			return new Vector3(Math.Clamp(p.x, c.x - h.x, c.x + h.x), Math.Clamp(p.y, c.y - h.y, c.y + h.y), Math.Clamp(p.z, c.z - h.z, c.z + h.z));
		}

		internal override float? Cast(Vector3 origin, Vector3 direction)
		{
			float near = 0, far = float.MaxValue;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			float[] c = { Center.x, Center.y, Center.z }, h = { size.x / 2, size.y / 2, size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-6f)
				{
					if (Math.Abs(o[i] - c[i]) > h[i]) return null;
					continue;
				}
				float t1 = (c[i] - h[i] - o[i]) / d[i], t2 = (c[i] + h[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : null;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 Closest(Vector3 p)
		{
			Vector3 d = p - Center;
			return d.magnitude <= radius ? p : Center + d.normalized * radius;
		}

		internal override float? Cast(Vector3 origin, Vector3 direction)
		{
			Vector3 toCenter = Center - origin;
			float along = Vector3.Dot(toCenter, direction), miss = toCenter.magnitude * toCenter.magnitude - along * along;
			if (miss > radius * radius || along < 0) return null;
			return along - (float)Math.Sqrt(radius * radius - miss);
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		internal const float step = 1 / 60f;
		const float contact = 0.01f;
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);

		// A ray that starts inside a collider doesn't hit it, as in Unity.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			Vector3 d = direction.normalized;
			hitInfo = Engine.Active<Collider>().Where(c => (c.Closest(origin) - origin).magnitude > 1e-5f)
				.Select(c => (c, t: c.Cast(origin, d))).Where(h => h.t != null).OrderBy(h => h.t)
				.Select(h => new RaycastHit { collider = h.c }).FirstOrDefault();
			return hitInfo.collider != null;
		}

		internal static void Step(float dt)
		{
			List<Collider> colliders = Engine.Active<Collider>().ToList();
			foreach (Rigidbody body in Engine.Active<Rigidbody>().ToList())
			{
				SphereCollider shape = body.GetComponent<SphereCollider>();
				Vector3 v = (body.velocity + gravity * dt) * Math.Clamp(1 - body.drag * dt, 0, 1);
				body.transform.position += v * dt;
				var touching = new HashSet<Collider>();
				var inside = new HashSet<Collider>();
				foreach (Collider c in colliders.Where(c => shape != null && c.GetComponent<Rigidbody>() == null))
				{
					Vector3 p = shape.Center, away = p - c.Closest(p);
					float distance = away.magnitude;
					if (c.isTrigger)
					{
						if (distance < shape.radius) inside.Add(c);
						continue;
					}
					if (distance > shape.radius + contact) continue;
					touching.Add(c);
					Vector3 normal = distance > 1e-5f ? away / distance : Vector3.up;
					if (distance < shape.radius) body.transform.position += normal * (shape.radius - distance);
					float into = Vector3.Dot(v, normal);
					if (into < 0) v -= normal * into;
				}
				body.velocity = v;
				HashSet<Collider> wasTouching = body.touching, wasInside = body.inside;
				body.touching = touching;
				body.inside = inside;
				foreach (Collider c in touching.Where(c => !wasTouching.Contains(c)))
				{
					Engine.Send(body.gameObject, "OnCollisionEnter", new object[] { new Collision { gameObject = c.gameObject } }, false);
					Engine.Send(c.gameObject, "OnCollisionEnter", new object[] { new Collision { gameObject = body.gameObject } }, false);
				}
				foreach (Collider c in inside)
				{
					string message = wasInside.Contains(c) ? "OnTriggerStay" : "OnTriggerEnter";
					Engine.Send(c.gameObject, message, new object[] { shape }, false);
					Engine.Send(body.gameObject, message, new object[] { c }, false);
				}
			}
		}
	}
}
