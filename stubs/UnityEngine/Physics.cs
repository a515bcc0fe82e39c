// Stand-in for the Unity engine (not the engine itself): colliders as boxes, trigger overlaps and
// the character controller's blocked moves.
using System;

namespace UnityEngine
{
	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	// A box at its object's position, sized by its scale.
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		internal virtual Vector3 Center { get { return transform.position; } }
		internal virtual Vector3 Size { get { var s = transform.localScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }
		// For triggers: boxes within the contact offset (0.01, the physics default) touch, so a
		// trigger on a platform fires for the player standing on it.
		internal bool Overlaps(Collider o) { return Overlaps(Center, Size, o, -0.01f); }
		// Overlap in x and y, the plane the game is played on; skin keeps touching boxes apart.
		internal static bool Overlaps(Vector3 c, Vector3 s, Collider o, float skin)
		{
			Vector3 oc = o.Center, os = o.Size;
			return Math.Abs(c.x - oc.x) < (s.x + os.x) / 2 - skin && Math.Abs(c.y - oc.y) < (s.y + os.y) / 2 - skin;
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	// A box of radius*2 by height around position + center; Move stops at solid boxes.
	public class CharacterController : Collider
	{
		public float height = 2, radius = 0.5f;
		public Vector3 center;
		public bool isGrounded { get; private set; }
		public CollisionFlags collisionFlags { get; private set; }
		internal override Vector3 Center { get { return transform.position + center; } }
		internal override Vector3 Size { get { return new Vector3(radius * 2, height, radius * 2); } }

		public CollisionFlags Move(Vector3 motion)
		{
			collisionFlags = CollisionFlags.None;
			PushOut();
			var hits = new System.Collections.Generic.List<Collider>();
			MoveAxis(0, motion.x, hits);
			MoveAxis(1, motion.y, hits);
			transform.position = transform.position + new Vector3(0, 0, motion.z);
			isGrounded = (collisionFlags & CollisionFlags.Below) != 0;
			foreach (var hit in hits)
				if (!destroyed) gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = hit });
			return collisionFlags;
		}

		// A controller that overlaps a solid box (one grown into the ground, say) is first pushed
		// out of it along the axis of the shortest way out.
		void PushOut()
		{
			foreach (var o in Engine.Colliders())
			{
				if (o == this || o.isTrigger || o.gameObject == gameObject || !Overlaps(Center, Size, o, 0.001f)) continue;
				Vector3 c = Center, s = Size, oc = o.Center, os = o.Size;
				float dx = (s.x + os.x) / 2 - Math.Abs(c.x - oc.x), dy = (s.y + os.y) / 2 - Math.Abs(c.y - oc.y);
				transform.position = transform.position + (dx < dy ? new Vector3(c.x < oc.x ? -dx : dx, 0, 0) : new Vector3(0, c.y < oc.y ? -dy : dy, 0));
			}
		}

		void MoveAxis(int axis, float distance, System.Collections.Generic.List<Collider> hits)
		{
			const float skin = 0.001f;
			Vector3 step = axis == 0 ? new Vector3(distance, 0, 0) : new Vector3(0, distance, 0);
			Vector3 target = Center + step, size = Size;
			foreach (var o in Engine.Colliders())
			{
				if (o == this || o.isTrigger || o.gameObject == gameObject || !Overlaps(target, size, o, skin)) continue;
				// Only what lies ahead blocks: the edge of the box is pulled back to the other's face.
				Vector3 oc = o.Center, os = o.Size;
				float mine = axis == 0 ? Center.x : Center.y, theirs = axis == 0 ? oc.x : oc.y;
				float half = ((axis == 0 ? size.x + os.x : size.y + os.y) / 2);
				if (distance > 0 && theirs > mine) distance = Math.Min(distance, Math.Max(0, theirs - half - mine));
				else if (distance < 0 && theirs < mine) distance = Math.Max(distance, Math.Min(0, theirs + half - mine));
				else continue;
				collisionFlags |= axis == 0 ? CollisionFlags.Sides : distance >= 0 && step.y > 0 ? CollisionFlags.Above : CollisionFlags.Below;
				if (!hits.Contains(o)) hits.Add(o);
				step = axis == 0 ? new Vector3(distance, 0, 0) : new Vector3(0, distance, 0);
				target = Center + step;
			}
			transform.position = transform.position + step;
		}
	}
}
