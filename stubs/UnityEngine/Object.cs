// Stand-in for the Unity engine, not Unity itself: its objects and components, as far as the game's scripts
// and the host that builds their scenes use them. Prefabs are templates made with GameObject(name, true).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Unlike Unity, which copies private fields marked SerializeField too, Instantiate copies only
	/// public fields. Destroy casts to GameObject, so destroying a component throws here, while
	/// Unity removes just that component. Setting parent keeps the local position, where Unity
	/// keeps the world position.
	/// </summary>
	public class Object {
		public string name { get; set; }

		public static Object FindObjectOfType(Type type) {
			return Engine.Objects.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
		}

		// copies the object with its children and components (public fields as set on the original), then wakes them
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			GameObject clone = source.Copy(null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (GameObject o in clone.Tree()) {
				o.prefab = false;
				Engine.Objects.Add(o);
			}
			foreach (GameObject o in clone.Tree()) {
				foreach (Component c in o.components) Engine.Send(c, "Awake");
			}
			return component != null ? clone.components[source.components.IndexOf(component)] : clone;
		}

		// the object and its children go at the end of the frame
		public static void Destroy(Object obj) {
			Engine.destroyed.Add((GameObject)obj);
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;

		public GameObject(string name, bool prefab = false) {
			this.name = name;
			this.prefab = prefab;
			AddComponent<Transform>();
			if (!prefab) Engine.Objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public T AddComponent<T>() where T : Component, new() {
			return (T)Add(new T());
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		Component Add(Component component) {
			component.gameObject = this;
			components.Add(component);
			if (!prefab && Engine.loaded) Engine.Send(component, "Awake");
			return component;
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name, true);
			copy.transform.parent = parent;
			foreach (Component original in components) {
				Component part = original is Transform ? copy.transform : copy.Add((Component)Activator.CreateInstance(original.GetType()));
				foreach (FieldInfo field in original.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					field.SetValue(part, field.GetValue(original));
				}
			}
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}

		internal IEnumerable<GameObject> Tree() {
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Light light { get { return gameObject.GetComponent<Light>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		// keeps the local position and rotation
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}

		public void Translate(float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}

	public class Light : Behaviour {
		public float intensity;
	}

	public class Renderer : Component {
		public Material material { get; set; } = new Material();
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Texture : Object {
	}

	// a box around its object's position
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(Collider other) {
			Vector3 d = transform.position - other.transform.position;
			return Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y && Math.Abs(d.z) * 2 < size.z + other.size.z;
		}
	}
}
