// Stand-in for Unity's 2D physics (not rebuilt): colliders and rigidbodies with a small trigger
// check. In each fixed step a Rigidbody2D moves by its velocity, and a trigger CircleCollider2D whose
// circle reaches another collider's object sends OnTriggerEnter2D once per new overlap to both objects.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode2D
	{
		Impulse = 1,
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
	}

	public sealed class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;
	}

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }

		// An impulse of unit mass: the velocity changes by the force
		public void AddForceAtPosition(Vector2 force, Vector2 position, ForceMode2D mode)
		{
			velocity += force;
		}
	}

	public static partial class EngineLoop
	{
		static HashSet<KeyValuePair<Collider2D, Collider2D>> overlaps = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

		static void PhysicsStep(float dt)
		{
			var colliders = new List<Collider2D>();
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
				{
					if (c is Rigidbody2D body && !c.destroyed)
						go.transform.position += (Vector3)(body.velocity * dt);
					else if (c is Collider2D col && !c.destroyed)
						colliders.Add(col);
				}
			}
			var current = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
			var entered = new List<KeyValuePair<Collider2D, Collider2D>>();
			foreach (Collider2D trigger in colliders)
			{
				if (!trigger.isTrigger || !(trigger is CircleCollider2D circle))
					continue;
				foreach (Collider2D other in colliders)
				{
					var pair = new KeyValuePair<Collider2D, Collider2D>(trigger, other);
					if (other.gameObject == trigger.gameObject || current.Contains(new KeyValuePair<Collider2D, Collider2D>(other, trigger)))
						continue;
					float reach = circle.radius + (other is CircleCollider2D round ? round.radius : 0f);
					if (((Vector2)(other.transform.position - trigger.transform.position)).magnitude > reach)
						continue;
					current.Add(pair);
					if (!overlaps.Contains(pair) && !overlaps.Contains(new KeyValuePair<Collider2D, Collider2D>(other, trigger)))
						entered.Add(pair);
				}
			}
			overlaps = current;
			foreach (KeyValuePair<Collider2D, Collider2D> pair in entered)
			{
				SendTrigger(pair.Key.gameObject, pair.Value);
				SendTrigger(pair.Value.gameObject, pair.Key);
			}
		}

		static void SendTrigger(GameObject go, Collider2D other)
		{
			foreach (Component c in go.components.ToArray())
				if (c.live && !c.destroyed)
					Send(c, "OnTriggerEnter2D", other);
		}
	}
}
