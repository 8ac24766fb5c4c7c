// A plain stand-in for the Unity engine, written from what src/ calls: objects and their components.
// There is no physics and no rendering.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }

		/// <summary>
		/// Puts a copy of a prefab into the level, with its tag, its components and its animator's
		/// parameters, states and behaviours.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject prefab = (GameObject)original;
			GameObject copy = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
			copy.transform.position = position;
			copy.transform.localScale = prefab.transform.localScale;
			foreach (Component component in prefab.components.Where(c => !(c is Transform))) {
				copy.Attach(component.CopyFor(copy));
			}
			Engine.Happen("instantiate " + copy.name + " at " + position);
			Engine.Add(copy);
			Engine.Begin(copy);
			return copy;
		}

		public static void Destroy(Object obj) {
			Engine.Remove((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; }

		public bool CompareTag(string tag) {
			return this.tag == tag;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)Attach(new T());
		}

		internal Component Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Looks through the loaded level, children included, by name.
		/// </summary>
		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component CopyFor(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class ScriptableObject : Object {
	}

	public class Transform : Component {
		readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 up => new Vector3(0, 1, 0);
		public Vector3 right => new Vector3(1, 0, 0);

		public void Rotate(Vector3 axis, float angle) {
			eulerAngles += axis * angle;
		}

		public void SetParent(Transform parent) {
			parent.children.Add(this);
		}

		public Transform FindChild(string name) {
			return children.Find(c => c.gameObject.name == name);
		}
	}

	/// <summary>
	/// A blank placeholder: it has a name and no image.
	/// </summary>
	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class ParticleSystem : Component {
		public float emissionRate;
	}

	/// <summary>
	/// There is no sound here: Play does nothing.
	/// </summary>
	public class AudioSource : Behaviour {
		public void Play() {
		}
	}

	public class Collider2D : Behaviour {
	}

	public class Collision2D {
		public GameObject gameObject { get; internal set; }
	}
}
