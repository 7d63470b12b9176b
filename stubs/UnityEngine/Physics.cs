// Stand-in for the Unity engine: rigidbodies, colliders with trigger messages, renderers and
// animation. Written from what the game's scripts, the start and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float maxAngularVelocity = 7, drag, angularDrag = 0.05f;
		/// <summary>
		/// Sets the position at once; Unity moves a kinematic body to the given position during the
		/// next physics step instead.
		/// </summary>
		public void MovePosition (Vector3 position) => transform.position = position;
		public override string ToString () => $"{name} (Rigidbody) drag={drag} angularDrag={angularDrag} maxAngularVelocity={maxAngularVelocity}";
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public override string ToString () => $"{base.ToString()} enabled={enabled} isTrigger={isTrigger}";
	}

	public class MeshCollider : Collider { }

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;

		Vector3 WorldCenter () => transform.position + transform.rotation * center;

		/// <summary>Half the size of the world box that holds the turned box.</summary>
		Vector3 Extent ()
		{
			Quaternion q = transform.rotation;
			Vector3 a = q * new Vector3(size.x / 2, 0, 0), b = q * new Vector3(0, size.y / 2, 0), c = q * new Vector3(0, 0, size.z / 2);
			return new Vector3(Math.Abs(a.x) + Math.Abs(b.x) + Math.Abs(c.x), Math.Abs(a.y) + Math.Abs(b.y) + Math.Abs(c.y), Math.Abs(a.z) + Math.Abs(b.z) + Math.Abs(c.z));
		}

		internal bool Overlaps (BoxCollider other)
		{
			Vector3 d = WorldCenter() - other.WorldCenter(), e = Extent() + other.Extent();
			return Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y && Math.Abs(d.z) <= e.z;
		}
	}

	public static class Physics
	{
		static HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void IgnoreLayerCollision (int layer1, int layer2, bool ignore)
		{
			if (ignore)
				ignored.Add(Pair(layer1, layer2));
			else
				ignored.Remove(Pair(layer1, layer2));
		}

		static (int, int) Pair (int a, int b) => (Math.Min(a, b), Math.Max(a, b));

		/// <summary>Sends OnTriggerEnter to both objects when a Rigidbody's box starts to overlap a trigger.</summary>
		internal static void Check ()
		{
			// This stub tests only enabled box colliders on active objects, and a pair counts only
			// when the non-trigger box's object has the Rigidbody. It sends only OnTriggerEnter.
			// Unity also handles other collider shapes, also fires when the trigger carries the
			// Rigidbody, and sends OnTriggerStay and OnTriggerExit.
			var boxes = Player.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<BoxCollider>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider, Collider)>();
			foreach (BoxCollider body in boxes.Where(c => c.GetComponent<Rigidbody>() != null))
				foreach (BoxCollider trigger in boxes.Where(c => c.isTrigger && c != body))
				{
					if (ignored.Contains(Pair(body.gameObject.layer, trigger.gameObject.layer)) || !body.Overlaps(trigger))
						continue;
					if (!touching.Contains((body, trigger)))
					{
						Tell(body.gameObject, trigger);
						Tell(trigger.gameObject, body);
					}
					now.Add((body, trigger));
				}
			touching = now;
		}

		static void Tell (GameObject target, Collider other)
		{
			foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
				Player.Send(b, "OnTriggerEnter", other);
		}
	}

	public class Material : Object
	{
		public Material (string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
		public override string ToString () => $"{base.ToString()} enabled={enabled} material={material}";
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> integers = new Dictionary<string, int>();
		public void SetInteger (string name, int value) => integers[name] = value;
		public int GetInteger (string name) => integers.GetValueOrDefault(name);
		public override string ToString () => base.ToString() + " " + string.Join(" ", integers.Select(p => p.Key + "=" + p.Value));
	}

	public class Animation : Behaviour
	{
		string playing;
		public void CrossFade (string animation) => playing = animation;
		public bool IsPlaying (string name) => playing == name;
		public override string ToString () => base.ToString() + " playing=" + playing;
	}
}
