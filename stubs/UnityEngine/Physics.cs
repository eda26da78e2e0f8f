// Stand-in for Unity's engine, not the real thing: box colliders, rays and pushes; no physics engine, nothing moves by itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	/// <summary>An axis-aligned box at its object's position: size times localScale.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal Vector3 Min => transform.position - Half;
		internal Vector3 Max => transform.position + Half;
		Vector3 Half => new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, size.z * transform.localScale.z) * 0.5f;

		internal bool Overlaps(Collider o) =>
			Min.x < o.Max.x && o.Min.x < Max.x && Min.y < o.Max.y && o.Min.y < Max.y && Min.z < o.Max.z && o.Min.z < Max.z;
	}

	public class Collision
	{
		/// <summary>The other object.</summary>
		public GameObject gameObject;
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public float angularDrag;
		public Vector3 velocity;

		public void AddForce(Vector3 force) { velocity = velocity + force * (Time.deltaTime / mass); }

		/// <summary>
		/// A push away from the position, smaller with distance, none past the radius; the push is aimed as if
		/// from upwardsModifier below the position, so that it lifts.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = (transform.position - explosionPosition).magnitude;
			Vector3 away = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
			if (distance > explosionRadius)
				return;
			Vector3 direction = away.magnitude > 0 ? away * (1 / away.magnitude) : Vector3.up;
			AddForce(direction * (explosionForce * (1 - distance / explosionRadius)));
		}
	}

	public static class Physics
	{
		/// <summary>The nearest collider box ahead of the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float best = float.MaxValue;
			foreach (GameObject o in Scene.Objects)
				if (o.GetComponent<Collider>() is Collider c && Enter(ray, c) is float t && t < best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = c, distance = t };
				}
			return hitInfo.collider != null;
		}

		static float? Enter(Ray ray, Collider c)
		{
			float near = 0, far = float.MaxValue;
			Vector3 min = c.Min, max = c.Max;
			for (int axis = 0; axis < 3; axis++)
			{
				float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis), lo = Axis(min, axis), hi = Axis(max, axis);
				if (Math.Abs(d) < 1e-9f)
				{
					if (o < lo || o > hi)
						return null;
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			// A ray that starts inside a box does not hit it, as in Unity.
			return near <= far && (near > 0 || !Inside(ray.origin, min, max)) ? near : null;
		}

		static bool Inside(Vector3 p, Vector3 min, Vector3 max) => p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;

		static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

		/// <summary>The colliders whose box the sphere reaches.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject o in Scene.Objects)
				if (o.GetComponent<Collider>() is Collider c)
				{
					Vector3 min = c.Min, max = c.Max;
					Vector3 nearest = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
					if ((nearest - position).magnitude <= radius)
						found.Add(c);
				}
			return found.ToArray();
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>Does nothing: there is no renderer.</summary>
		public void Render() { }

		/// <summary>The first live camera in the scene.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject o in Scene.Objects)
					if (o.GetComponent<Camera>() is Camera c)
						return c;
				return null;
			}
		}

		/// <summary>A ray from the camera through the pixel (from the bottom-left); fieldOfView is vertical.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = MathF.Tan(fieldOfView * MathF.PI / 360);
			float x = (position.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height;
			float y = (position.y / Screen.height * 2 - 1) * tan;
			Vector3 direction = transform.rotation * new Vector3(x, y, 1);
			return new Ray(transform.position, direction * (1 / direction.magnitude));
		}
	}

	public class Animation : Component
	{
		/// <summary>The last clip asked for, for the host's show.</summary>
		public string clip { get; private set; }
		public void Play(string animation) { clip = animation; }
		public void CrossFade(string animation) { clip = animation; }
	}

	public class TextMesh : Component { public string text; }

	public class Material { public Color color = new Color(1, 1, 1, 1); }

	public class Renderer : Component
	{
		public Material material = new Material();
		internal override Component Clone()
		{
			Renderer copy = (Renderer)base.Clone();
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class ParticleEmitter : Component { public bool emit; }
}
