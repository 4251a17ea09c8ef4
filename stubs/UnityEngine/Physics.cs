// Stand-in for the Unity engine: bodies that move by their velocity; no gravity and no collision response.
using System;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		internal bool asleep;
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1;
		public float mass = 1;
		public bool fixedAngle;

		public void Sleep() { asleep = true; }

		public void AddForce(Vector2 force)
		{
			velocity = velocity + force * (Time.deltaTime / mass);
		}
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		/// <summary>
		/// Whether the segment from a to b crosses the box, scaled by the object's localScale.
		/// </summary>
		internal bool Crosses(Vector2 a, Vector2 b)
		{
			Vector3 c = transform.position, s = transform.localScale;
			float[] from = { a.x, a.y }, along = { b.x - a.x, b.y - a.y }, centre = { c.x, c.y }, half = { size.x * s.x / 2, size.y * s.y / 2 };
			float enter = 0, leave = 1;
			for (int i = 0; i < 2; i++) {
				float lo = centre[i] - half[i] - from[i], hi = centre[i] + half[i] - from[i];
				if (along[i] == 0) {
					if (lo > 0 || hi < 0)
						return false;
					continue;
				}
				enter = Math.Max(enter, Math.Min(lo / along[i], hi / along[i]));
				leave = Math.Min(leave, Math.Max(lo / along[i], hi / along[i]));
			}
			return enter <= leave;
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public struct RaycastHit2D
	{
		public Transform transform;
	}

	public static class Physics2D
	{
		/// <summary>
		/// The first active box collider on a layer in the mask that the segment crosses.
		/// </summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			foreach (var box in Player.Scripts<BoxCollider2D>())
				if (box.enabled && (layerMask & 1 << box.gameObject.layer) != 0 && box.Crosses(start, end))
					return new RaycastHit2D { transform = box.transform };
			return new RaycastHit2D();
		}
	}
}
