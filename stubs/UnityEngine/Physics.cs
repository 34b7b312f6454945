// Stand-in for the Unity engine, not the engine itself: bodies, colliders and layer pairs, with no
// simulation. Velocity is stored, not integrated, and the host delivers collisions with SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints
	{
		None,
		FreezeRotation
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>What a collision handler is told of the other object.</summary>
	public class Collision
	{
		public Collision(GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}

	public struct RaycastHit
	{
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public static class Physics
	{
		internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

		/// <summary>Records whether the two layers collide; the pair holds both ways.</summary>
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			var pair = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore)
				ignored.Add(pair);
			else
				ignored.Remove(pair);
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2)
		{
			return ignored.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
		}

		/// <summary>The colliders of active objects within radius of the point whose layer is in the mask.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			return Engine.objects
				.Where(o => o.activeSelf && (layerMask & (1 << o.layer)) != 0 && Vector3.Distance(o.transform.position, position) <= radius)
				.Select(o => o.GetComponent<Collider>())
				.Where(c => c != null)
				.ToArray();
		}
	}
}
