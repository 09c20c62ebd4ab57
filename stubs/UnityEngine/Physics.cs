// Stand-in for Unity's engine: plain physics. Box and sphere colliders are axis-aligned boxes and spheres;
// rigidbodies move by velocity, forces and gravity; overlapping pairs get the trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; }
				return null;
			}
		}
		internal virtual Vector3 Center { get { return transform.position; } }
		internal virtual Vector3 Extents { get { return Vector3.zero; } }
		internal virtual float Radius { get { return -1; } }

		internal Vector3 Closest(Vector3 p)
		{
			if (Radius >= 0)
			{
				Vector3 d = p - Center;
				return d.magnitude <= Radius ? p : Center + d.normalized * Radius;
			}
			Vector3 lo = Center - Extents, hi = Center + Extents;
			return Vector3.Min(Vector3.Max(p, lo), hi);
		}

		internal bool Overlaps(Collider o)
		{
			if (Radius >= 0) return Vector3.Distance(o.Closest(Center), Center) <= Radius;
			if (o.Radius >= 0) return o.Overlaps(this);
			Vector3 d = Center - o.Center, e = Extents + o.Extents;
			return Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y && Math.Abs(d.z) <= e.z;
		}

		internal float Cast(Vector3 origin, Vector3 dir, float max)
		{
			if (Radius >= 0)
			{
				Vector3 oc = origin - Center;
				float b = Vector3.Dot(oc, dir), c = Vector3.Dot(oc, oc) - Radius * Radius, disc = b * b - c;
				if (disc < 0) return -1;
				float t = -b - (float)Math.Sqrt(disc);
				if (t < 0) t = c <= 0 ? 0 : -1;
				return t <= max ? t : -1;
			}
			Vector3 lo = Center - Extents, hi = Center + Extents;
			float near = 0, far = max;
			float[] o = { origin.x, origin.y, origin.z }, v = { dir.x, dir.y, dir.z }, l = { lo.x, lo.y, lo.z }, h = { hi.x, hi.y, hi.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(v[i]) < 1e-7f) { if (o[i] < l[i] || o[i] > h[i]) return -1; continue; }
				float t1 = (l[i] - o[i]) / v[i], t2 = (h[i] - o[i]) / v[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return -1;
			}
			return near;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return transform.TransformPoint(center); } }
		/// <summary>
		/// Extents follow scale but not rotation, so a turned box stays axis-aligned here; Unity's
		/// box colliders rotate with their transform.
		/// </summary>
		internal override Vector3 Extents
		{
			get { Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); }
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 Center { get { return transform.TransformPoint(center); } }
		internal override float Radius
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true, isKinematic;
		Vector3 force;

		public void AddForce(Vector3 f) { force += f / mass; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }

		/// <summary>
		/// An explosion radius of zero applies no force here, while Unity applies the full force at
		/// any distance in that case.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 d = transform.position - explosionPosition;
			if (d.magnitude > explosionRadius) return;
			AddForce(d.normalized * explosionForce * (1 - d.magnitude / explosionRadius));
		}

		public void Sleep() { velocity = Vector3.zero; force = Vector3.zero; }

		/// <summary>
		/// Bodies only integrate motion here; no contact is resolved, so they pass through
		/// colliders, unlike Unity's solver.
		/// </summary>
		internal void Step(float dt)
		{
			if (isKinematic) return;
			velocity += force * dt;
			force = Vector3.zero;
			if (useGravity) velocity += Physics.gravity * dt;
			transform.position += velocity * dt;
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<KeyValuePair<Collider, Collider>> pairs = new HashSet<KeyValuePair<Collider, Collider>>();

		static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject g in Engine.Live()) foreach (Component c in g.components) if (c is Collider && ((Collider)c).enabled && !c.destroyed) all.Add((Collider)c);
			return all;
		}

		internal static void Step(float dt)
		{
			foreach (GameObject g in Engine.Live()) { Rigidbody r = g.GetComponent<Rigidbody>(); if (r != null) r.Step(dt); }
		}

		internal static void Events()
		{
			List<Collider> all = Colliders();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
			{
				Rigidbody ri = all[i].attachedRigidbody;
				for (int j = i + 1; j < all.Count; j++)
				{
					Rigidbody rj = all[j].attachedRigidbody;
					if ((ri == null && rj == null) || ri == rj || !all[i].Overlaps(all[j])) continue;
					now.Add(new KeyValuePair<Collider, Collider>(all[i], all[j]));
				}
			}
			foreach (KeyValuePair<Collider, Collider> p in now)
			{
				Collider a = p.Key, b = p.Value;
				if (a.destroyed || b.destroyed) continue;
				if (a.isTrigger || b.isTrigger)
				{
					string message = pairs.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter";
					a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
					b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
				}
				else if (!pairs.Contains(p))
				{
					// Only OnCollisionEnter is sent for solid pairs; Unity also sends
					// OnCollisionStay and OnCollisionExit.
					a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
					b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
				}
			}
			foreach (KeyValuePair<Collider, Collider> p in pairs)
			{
				Collider a = p.Key, b = p.Value;
				if (now.Contains(p) || a.destroyed || b.destroyed || !(a.isTrigger || b.isTrigger)) continue;
				a.gameObject.SendMessage("OnTriggerExit", b, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage("OnTriggerExit", a, SendMessageOptions.DontRequireReceiver);
			}
			pairs = now;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().Where(c => Vector3.Distance(c.Closest(position), position) <= radius).ToArray();
		}

		internal static bool Raycast(Vector3 origin, Vector3 direction, float max, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				float t = c.Cast(origin, dir, max);
				if (t >= 0 && t < best) { best = t; hit = new RaycastHit { collider = c, distance = t, point = origin + dir * t }; }
			}
			return hit.collider != null;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			return Raycast(start, end - start, Vector3.Distance(start, end), out hitInfo);
		}
	}
}
