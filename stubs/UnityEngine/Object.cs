// A stand-in for Unity's objects (not Unity itself): GameObjects with their components, found by
// name, cloned by Instantiate and kept across scene loads by DontDestroyOnLoad.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if (go != null) go.Keep();
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			(copy is Component c ? c.gameObject : (GameObject)copy).transform.position = position;
			return copy;
		}

		// Clones the whole hierarchy into the current scene and points the clones' references to
		// objects of that hierarchy at their clones, as Unity does.
		public static Object Instantiate(Object original)
		{
			GameObject root = original is Component c ? c.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = root.Clone(null, map);
			copy.name = root.name + "(Clone)";
			foreach (Object o in map.Values)
			{
				for (Type t = o.GetType(); t != typeof(Component) && o is Component; t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.GetValue(o) is Object r && map.TryGetValue(r, out Object mapped)) f.SetValue(o, mapped);
					}
				}
			}
			return map[original];
		}

		// Live components of a type in the current scene, in the order they were made.
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			var found = new List<T>();
			foreach (GameObject go in GameObject.live.ToArray())
			{
				foreach (Component c in go.components) if (c is T t) found.Add(t);
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			live.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public static GameObject Find(string name)
		{
			return live.Find(go => go.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public Component GetComponentInChildren(Type type)
		{
			Component found = GetComponent(type);
			foreach (Transform child in transform.children)
			{
				if (found == null) found = child.gameObject.GetComponentInChildren(type);
			}
			return found;
		}

		// Host side: a prefab is kept out of the scene, so it is neither found nor updated.
		public GameObject AsPrefab()
		{
			live.Remove(this);
			foreach (Transform child in transform.children) child.gameObject.AsPrefab();
			return this;
		}

		internal void Keep()
		{
			kept = true;
			foreach (Transform child in transform.children) child.gameObject.Keep();
		}

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name);
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.position = transform.position;
			copy.transform.localScale = transform.localScale;
			copy.transform.SetParent(parent, true);
			foreach (Component c in components.GetRange(1, components.Count - 1))
			{
				Component clone = c.CloneTo(copy);
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }

		internal virtual Component CloneTo(GameObject copy)
		{
			var clone = (Component)MemberwiseClone();
			clone.gameObject = copy;
			return clone;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Calls the method of that name on this behaviour after the delay, unless its object is
		// gone by then.
		public void Invoke(string methodName, float time)
		{
			Application.invokes.Add(new Application.Call { target = this, method = methodName, due = Time.time + time });
		}

		internal override Component CloneTo(GameObject copy)
		{
			var clone = (MonoBehaviour)base.CloneTo(copy);
			clone.started = false;
			return clone;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent { get; private set; }
		internal readonly List<Transform> children = new List<Transform>();

		public Transform Find(string name)
		{
			return children.Find(child => child.name == name);
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		// Positions are world positions here, and no layout is done, so both ways keep them.
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (this.parent != null) this.parent.children.Remove(this);
			this.parent = parent;
			if (parent != null) parent.children.Add(this);
		}
	}
}
