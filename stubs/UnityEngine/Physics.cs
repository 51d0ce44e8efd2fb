// Stand-in for UnityEngine's physics: colliders with bounds, rigidbodies, trigger enter events (engine not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public partial class Collider : Component
	{
		bool _enabled = true;
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		protected Bounds Scaled(Vector3 center, Vector3 size)
		{
			Vector3 s = Vector3.Scale(size, transform.lossyScale);
			return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
		}
	}

	public partial class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds { get { return Scaled(center, size); } }
	}

	public partial class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				float d = 2f * radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
				return new Bounds(transform.TransformPoint(center), new Vector3(d, d, d));
			}
		}
	}

	public partial class Rigidbody : Component
	{
		public float mass = 1f, drag;
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true;
		Vector3 _force;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: _force += force / mass; break;
				case ForceMode.Acceleration: _force += force; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}
		/// <summary>
		/// Sets the position at once; Unity's MovePosition moves the body during the next physics
		/// step instead.
		/// </summary>
		public void MovePosition(Vector3 position) { transform.position = position; }
		internal void Integrate(float dt)
		{
			if (isKinematic) { _force = Vector3.zero; return; }
			if (useGravity) velocity += new Vector3(0f, -9.81f, 0f) * dt;
			velocity += _force * dt;
			_force = Vector3.zero;
			velocity *= Mathf.Clamp01(1f - drag * dt);
			transform.position += velocity * dt;
			if (angularVelocity.sqrMagnitude > 0f) transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public static partial class Physics
	{
		static HashSet<(int, int)> _touching = new HashSet<(int, int)>();

		// one step: move the bodies, then OnTriggerEnter for each trigger pair that has just started to overlap
		internal static void Step(float dt)
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in Engine.SceneObjects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go._components)
				{
					if (c is Rigidbody) ((Rigidbody)c).Integrate(dt);
					else if (c is Collider && ((Collider)c).enabled) colliders.Add((Collider)c);
				}
			}
			Bounds[] bounds = colliders.ConvertAll(c => c.bounds).ToArray();
			HashSet<(int, int)> touching = new HashSet<(int, int)>();
			List<Collider[]> entered = new List<Collider[]>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Only axis-aligned bounds are compared, and a trigger pair fires with no
					// Rigidbody on either object, whereas Unity needs one on at least one side;
					// OnTriggerStay and OnTriggerExit are never sent.
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !bounds[i].Intersects(bounds[j])) continue;
					(int, int) key = (a._id, b._id);
					touching.Add(key);
					if (!_touching.Contains(key)) entered.Add(new[] { a, b });
				}
			_touching = touching;
			foreach (Collider[] pair in entered)
			{
				Trigger(pair[0], pair[1]);
				Trigger(pair[1], pair[0]);
			}
		}
		static void Trigger(Collider self, Collider other)
		{
			if (!self || !other || !self.gameObject.activeInHierarchy) return;
			foreach (Component c in self.gameObject._components.ToArray())
				if (c is MonoBehaviour && !c._destroyed) Engine.Message((MonoBehaviour)c, "OnTriggerEnter", other, true);
		}
	}
}
