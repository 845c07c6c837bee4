// A stand-in for the Unity engine, which can't be had here: the objects and components that the
// scripts in src/ call, plus name, tag, AddComponent, parent, GetBool, isPlaying and the colliders'
// isTrigger and radius for the host. No renderer, no sound device, no physics.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		public override string ToString () { return name + " (" + GetType().Name + ")"; }
	}

	public class GameObject : Object {
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; private set; }
		internal readonly List<Component> components = new List<Component>();

		public GameObject (string name = "New Game Object") {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>Adds the component; a MonoBehaviour joins the frame loop and gets Awake at once.</summary>
		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour)
				Engine.Add(component as MonoBehaviour);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	/// <summary>Holds world values only; a parent just groups its children, which foreach lists.</summary>
	public class Transform : Component, IEnumerable {
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator () {
			return children.GetEnumerator();
		}
	}

	public class Animator : Component {
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool (string id, bool value) {
			bools[id] = value;
		}

		public bool GetBool (string id) {
			bool value;
			bools.TryGetValue(id, out value);
			return value;
		}
	}

	/// <summary>No sound device: playing is a flag, and a delayed play starts at once.</summary>
	public class AudioSource : Component {
		public AudioClip clip { get; set; }
		public float pitch { get; set; } = 1f;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void PlayDelayed (float delay) { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	/// <summary>A blank placeholder: a name and no data.</summary>
	public class AudioClip : Object {
	}

	public class Rigidbody2D : Component {
		public float mass { get; set; } = 1f;
	}

	/// <summary>A circle around the object's position; Engine sends OnTriggerEnter2D when a trigger pair starts to overlap.</summary>
	public class Collider2D : Component {
		public bool isTrigger { get; set; }
		public float radius { get; set; } = 0.5f;
	}
}
