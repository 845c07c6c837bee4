// A stand-in for the Unity engine, which can't be had here: the host's part. It holds the scene,
// the keys and the frame loop, and calls the behaviours' messages by name, as the engine does.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)>();

		internal static void Add (MonoBehaviour behaviour) {
			behaviours.Add(behaviour);
			Send(behaviour, "Awake");
		}

		/// <summary>Holds these keys, and no others, from the next frame on.</summary>
		public static void Hold (params KeyCode[] keys) {
			Input.held = new HashSet<KeyCode>(keys);
		}

		/// <summary>Start for behaviours not yet started, Update on all in creation order (those made
		/// meanwhile join in), then OnTriggerEnter2D for trigger pairs that start to overlap.</summary>
		public static void RunFrame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Input.NextFrame();
			for (int i = 0; i < behaviours.Count; i++)
				StartOnce(behaviours[i]);
			for (int i = 0; i < behaviours.Count; i++) {
				StartOnce(behaviours[i]);
				Send(behaviours[i], "Update");
			}
			SendTriggers();
		}

		/// <summary>Empties the scene and lets go of every key.</summary>
		public static void Clear () {
			objects.Clear();
			behaviours.Clear();
			overlapping.Clear();
			Hold();
			// Twice, so that neither this frame's keys nor the last frame's are left.
			Input.NextFrame();
			Input.NextFrame();
		}

		private static void StartOnce (MonoBehaviour behaviour) {
			if (!behaviour.started) {
				behaviour.started = true;
				Send(behaviour, "Start");
			}
		}

		private static void Send (MonoBehaviour behaviour, string message, params object[] args) {
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		private static void SendTriggerEnter (GameObject receiver, Collider2D other) {
			foreach (Component component in receiver.components.ToArray())
				if (component is MonoBehaviour)
					Send(component as MonoBehaviour, "OnTriggerEnter2D", other);
		}

		private static void SendTriggers () {
			List<Collider2D> colliders = objects.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					Vector3 pa = a.transform.position, pb = b.transform.position;
					float dx = pa.x - pb.x, dy = pa.y - pb.y, reach = a.radius + b.radius;
					if (!(a.isTrigger || b.isTrigger) || dx * dx + dy * dy >= reach * reach)
						continue;
					now.Add((a, b));
					if (!overlapping.Contains((a, b))) {
						SendTriggerEnter(a.gameObject, b);
						SendTriggerEnter(b.gameObject, a);
					}
				}
			}
			overlapping = now;
		}
	}
}
