// A stand-in for the Unity engine, which these machines lack: the scene's objects and components,
// kept plain. EngineLoop does the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static Object Instantiate(Object original)
		{
			Transform source = Original(original).transform;
			return Instantiate(original, source.position, source.rotation);
		}

		/// <summary>
		/// Copies the object with its children and components; references to parts of the original
		/// point at the matching parts of the copy. Awake runs on the copy once it is placed.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = Original(original);
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component)
				{
					foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					{
						field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			EngineLoop.AwakeAll(copy);
			return copy;
		}

		static GameObject Original(Object original)
		{
			if (!original)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			return (GameObject)original;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			copy.transform.parent = parent;
			map[source] = copy;
			foreach (Component component in source.components)
			{
				Component part = component is Transform ? copy.transform : copy.Add(GameObject.Construct(component.GetType()));
				map[component] = part;
			}
			foreach (Transform child in source.transform.children)
			{
				Copy(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object obj)
			{
				return map.TryGetValue(obj, out Object copy) ? copy : obj;
			}
			if (value is Array array)
			{
				var copies = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
				{
					copies.SetValue(Remap(array.GetValue(i), map), i);
				}
				return copies;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var copies = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					copies.Add(Remap(item, map));
				}
				return copies;
			}
			return value;
		}

		/// <summary>Takes effect at the end of the frame; a null object is passed over.</summary>
		public static void Destroy(Object obj)
		{
			if (obj)
			{
				EngineLoop.destroys.Add(obj);
			}
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return EngineLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = Add(new Transform());
			EngineLoop.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}

		internal T Add<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return EngineLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>Awake runs at once on an active object, else when it is first activated.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = Add((T)Construct(typeof(T)));
			EngineLoop.AwakeAll(this);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>As in the engine, Random refuses calls from a component's constructor and field
		/// initializers.</summary>
		internal static Component Construct(Type type)
		{
			EngineLoop.constructing = true;
			try
			{
				return (Component)Activator.CreateInstance(type, true);
			}
			finally
			{
				EngineLoop.constructing = false;
			}
		}

		public void SetActive(bool value)
		{
			active = value;
			EngineLoop.AwakeAll(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>This object first, then its children depth first; active objects only.</summary>
		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.Tree().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
			{
				EngineLoop.Call(behaviour, methodName);
			}
		}
	}

	/// <summary>World position is the parent's position plus localPosition; rotation and scale are the
	/// object's own.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return _parent ? _parent.position + localPosition : localPosition; }
			set { localPosition = _parent ? value - _parent.position : value; }
		}

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 world = position;
				_parent?.children.Remove(this);
				_parent = value;
				_parent?.children.Add(this);
				position = world;
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>Runs to its first yield at once; null waits a frame, WaitForSeconds game time.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			EngineLoop.Advance(new EngineLoop.Routine { owner = this, body = routine });
		}
	}

	public enum SendMessageOptions
	{
		DontRequireReceiver
	}
}
