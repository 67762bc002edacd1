// Stand-in for the Unity engine: objects, components and behaviours of a scene, only the members the game's scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; } = string.Empty;

		internal Object copy()
		{
			return (Object)MemberwiseClone();
		}

		// Copies the object with its components and children under the parent, as a prefab is instantiated.
		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			// Unlike Unity, only a GameObject is copied here: for a component the cast gives null
			// and the call throws, and fields are copied shallowly, so references into the
			// original are not redirected to the copy.
			return (T)(Object)(original as GameObject).clone(parent);
		}

		/// <summary>
		/// A component passed here stays in place, unlike Unity, which removes it.
		/// </summary>
		public static void DestroyImmediate(Object obj)
		{
			(obj as GameObject)?.destroy();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();

		internal readonly List<Component> components = new List<Component>();
		private bool _active = true;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			all.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf => _active;
		public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			// Unlike Unity, no OnEnable or OnDisable message is sent.
			_active = value;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found) return found;
			}
			return default;
		}

		// The object itself first, then its children, depth first.
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
			{
				if (found != null) break;
				found = child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Serialization.initFields(component);
			return component;
		}

		// Active objects only, by name.
		public static GameObject Find(string name)
		{
			return all.Find(g => g.name == name && g.activeInHierarchy);
		}

		internal GameObject clone(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy._active = _active;
			copy.transform.position = transform.position;
			copy.transform.parent = parent;
			foreach (Component component in components)
			{
				if (component is Transform) continue;
				Component c = (Component)component.copy();
				c.gameObject = copy;
				if (c is MonoBehaviour behaviour) behaviour.started = false;
				copy.components.Add(c);
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.clone(copy.transform);
			}
			return copy;
		}

		internal void destroy()
		{
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.destroy();
			}
			transform.parent = null;
			all.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform _parent;

		public Vector3 position { get; set; }

		public Transform parent
		{
			get { return _parent; }
			set
			{
				_parent?.children.Remove(this);
				_parent = value;
				_parent?.children.Add(this);
			}
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.startCoroutine(routine);
		}
	}
}
