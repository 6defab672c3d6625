// Stand-in for Unity's physics, plain: rigidbodies moved by their velocity (no gravity), box colliders,
// trigger and collision messages when pairs start or stop overlapping, and raycasts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1, drag;
		public RigidbodyConstraints constraints;

		public void AddForce (Vector3 force) { AddForce (force, ForceMode.Force); }
		public void AddForce (Vector3 force, ForceMode mode)
		{
			float dt = Time.fixedDeltaTime;
			switch (mode) {
			// Forces change the velocity at once, scaled by one fixed step, where Unity gathers
			// them and applies them during the next physics step.
			case ForceMode.Force: velocity += force / mass * dt; break;
			case ForceMode.Acceleration: velocity += force * dt; break;
			case ForceMode.Impulse: velocity += force / mass; break;
			default: velocity += force; break;
			}
		}
		public void AddForce (float x, float y, float z) { AddForce (new Vector3 (x, y, z)); }

		internal void Step (float dt)
		{
			velocity *= Mathf.Clamp01 (1 - drag * dt);
			Vector3 v = velocity;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
			transform.position += v * dt;
			Vector3 w = angularVelocity * Mathf.Rad2Deg * dt;
			if ((constraints & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0;
			if ((constraints & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0;
			if ((constraints & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0;
			if (w != Vector3.zero) transform.Rotate (w, Space.World);
		}
		internal override void CopyTo (Component c)
		{
			Rigidbody r = (Rigidbody)c;
			r.velocity = velocity; r.angularVelocity = angularVelocity; r.mass = mass; r.drag = drag;
			r.constraints = constraints;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }
		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody r = t.gameObject.rigidbody;
					if (r != null) return r;
				}
				return null;
			}
		}
		// World-space bounds of the rotated, scaled box.
		internal void Bounds (out Vector3 min, out Vector3 max)
		{
			min = new Vector3 (float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			Vector3 c = LocalCenter, h = LocalSize * 0.5f;
			for (int i = 0; i < 8; i++) {
				Vector3 p = transform.TransformPoint (c + new Vector3 ((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
				for (int k = 0; k < 3; k++) {
					min [k] = Math.Min (min [k], p [k]);
					max [k] = Math.Max (max [k], p [k]);
				}
			}
		}
		internal override void CopyTo (Component c) { ((Collider)c).enabled = enabled; ((Collider)c).isTrigger = isTrigger; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return size; } }
		internal override void CopyTo (Component c) { base.CopyTo (c); ((BoxCollider)c).center = center; ((BoxCollider)c).size = size; }
	}

	public class WheelCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.2f, motorTorque;
		internal override Vector3 LocalCenter { get { return center; } }
		/// <summary>
		/// The wheel is a cube whose side is twice its radius. motorTorque moves nothing, and rpm
		/// comes from the body's speed, unlike Unity's WheelCollider, which casts a suspension ray
		/// and turns under torque.
		/// </summary>
		internal override Vector3 LocalSize { get { return Vector3.one * (radius * 2); } }
		public float rpm {
			get {
				Rigidbody r = attachedRigidbody;
				return r == null ? 0 : r.velocity.magnitude / (2 * Mathf.PI * radius) * 60f;
			}
		}
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
		public Collider thisCollider;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int (LayerMask m) { return m.value; }
		public static implicit operator LayerMask (int v) { return new LayerMask { value = v }; }
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		internal static List<Collider> Colliders ()
		{
			List<Collider> all = new List<Collider> ();
			foreach (GameObject g in Engine.Objects ())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is Collider && ((Collider)c).enabled && !c.destroyed) all.Add ((Collider)c);
			return all;
		}

		internal static void Reset () { touching.Clear (); }

		internal static void Step (float dt)
		{
			foreach (GameObject g in Engine.Objects ())
				if (g.activeInHierarchy) {
					Rigidbody r = g.rigidbody;
					if (r != null) r.Step (dt);
				}
			List<Collider> all = Colliders ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			Vector3[] min = new Vector3[all.Count], max = new Vector3[all.Count];
			for (int i = 0; i < all.Count; i++) all [i].Bounds (out min [i], out max [i]);
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Rigidbody ri = all [i].attachedRigidbody, rj = all [j].attachedRigidbody;
					if ((ri == null && rj == null) || (ri != null && ri == rj)) continue;
					bool overlap = true;
					for (int k = 0; k < 3; k++)
						if (max [i] [k] < min [j] [k] || max [j] [k] < min [i] [k]) overlap = false;
					if (overlap) now.Add ((all [i], all [j]));
				}
			foreach ((Collider, Collider) p in now)
				if (!touching.Contains (p)) Send (p.Item1, p.Item2, true);
			// As in Unity, a collider that is switched off, deactivated or destroyed while touching sends no exit.
			foreach ((Collider, Collider) p in touching)
				if (!now.Contains (p) && Live (p.Item1) && Live (p.Item2)) Send (p.Item1, p.Item2, false);
			touching.Clear ();
			touching.UnionWith (now);
		}

		static bool Live (Collider c) { return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy; }

		static void Send (Collider a, Collider b, bool enter)
		{
			if (a.isTrigger || b.isTrigger) {
				string m = enter ? "OnTriggerEnter" : "OnTriggerExit";
				Message (a, m, b);
				Message (b, m, a);
			} else {
				string m = enter ? "OnCollisionEnter" : "OnCollisionExit";
				Message (a, m, Hit (a, b));
				Message (b, m, Hit (b, a));
			}
		}
		static Collision Hit (Collider self, Collider other)
		{
			Vector3 p = (self.transform.position + other.transform.position) * 0.5f;
			// The contact point lies halfway between the two transforms, not on the surfaces as in
			// Unity.
			ContactPoint cp = new ContactPoint { point = p, normal = (self.transform.position - other.transform.position).normalized, thisCollider = self };
			return new Collision { collider = other, contacts = new ContactPoint[] { cp } };
		}
		// To the collider's object, and to its rigidbody's object where that is another, as Unity does.
		static void Message (Collider self, string method, object arg)
		{
			if (self.destroyed || !self.gameObject.activeInHierarchy) return;
			Rigidbody body = self.attachedRigidbody;
			Deliver (self.gameObject, method, arg);
			if (body != null && body.gameObject != self.gameObject) Deliver (body.gameObject, method, arg);
		}
		static void Deliver (GameObject target, string method, object arg)
		{
			foreach (Component c in target.All ())
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && !c.destroyed)
					Engine.Call ((MonoBehaviour)c, method, new object[] { arg }, false);
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, float distance)
		{
			RaycastHit h;
			return Raycast (origin, direction, out h, distance);
		}
		/// <summary>
		/// The layer mask is ignored, unlike Unity, where it limits which layers the ray can hit.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask) { return Raycast (origin, direction, out hit, distance); }

		// The nearest collider the ray enters within distance; colliders the ray starts inside are ignored.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit ();
			Vector3 d = direction.normalized;
			float best = distance;
			bool found = false;
			foreach (Collider c in Colliders ()) {
				Vector3 min, max;
				c.Bounds (out min, out max);
				float tmin = 0, tmax = float.MaxValue;
				int axis = -1;
				bool miss = false, inside = true;
				for (int k = 0; k < 3 && !miss; k++) {
					if (origin [k] < min [k] || origin [k] > max [k]) inside = false;
					if (Math.Abs (d [k]) < 1e-8f) {
						if (origin [k] < min [k] || origin [k] > max [k]) miss = true;
						continue;
					}
					float t1 = (min [k] - origin [k]) / d [k], t2 = (max [k] - origin [k]) / d [k];
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > tmin) { tmin = t1; axis = k; }
					tmax = Math.Min (tmax, t2);
					if (tmin > tmax) miss = true;
				}
				if (miss || inside || tmin > best) continue;
				best = tmin;
				found = true;
				Vector3 n = Vector3.zero;
				if (axis >= 0) n [axis] = -Math.Sign (d [axis]);
				hit = new RaycastHit { collider = c, distance = tmin, point = origin + d * tmin, normal = n };
			}
			return found;
		}
	}
}
