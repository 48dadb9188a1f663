// Stand-in for the Unity engine: GameObject, a named node holding components in the scene hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> ComponentList = new List<Component>();
		internal bool isAsset;
		internal bool dontDestroyOnLoad;
		bool active = true;
		Transform ownTransform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
			EngineLoop.Register(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type type in components)
			{
				AddComponent(type);
			}
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			ownTransform = new Transform();
			ownTransform.Attach(this);
			ComponentList.Add(ownTransform);
		}

		internal static GameObject CreateAsset(string name)
		{
			return new GameObject(name, true);
		}

		public Transform transform
		{
			get { return ownTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag { get; set; } = "Untagged";

		public int layer { get; set; }

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !isAsset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			active = value;
			RefreshActive();
		}

		internal void SetActiveSilently(bool value)
		{
			active = value;
		}

		internal void RefreshActive()
		{
			foreach (Transform t in AllTransforms())
			{
				foreach (Component c in t.gameObject.ComponentList.ToArray())
				{
					if (c is MonoBehaviour mb)
					{
						mb.RefreshState();
					}
				}
			}
		}

		internal IEnumerable<Transform> AllTransforms()
		{
			yield return transform;
			foreach (Transform child in transform.Children.ToArray())
			{
				foreach (Transform t in child.gameObject.AllTransforms())
				{
					yield return t;
				}
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			return AttachComponent(componentType, true);
		}

		internal Component AttachComponent(Type componentType, bool wake)
		{
			if (componentType == typeof(RectTransform))
			{
				return transform.MakeRect();
			}
			if (componentType == typeof(Transform))
			{
				return transform;
			}
			foreach (object required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type needed in ((RequireComponent)required).Types)
				{
					if (needed != null && GetComponent(needed) == null)
					{
						AttachComponent(needed, wake);
					}
				}
			}
			Component component = (Component)Activator.CreateInstance(componentType, true);
			component.Attach(this);
			ComponentList.Add(component);
			if (wake && component is MonoBehaviour mb)
			{
				mb.RefreshState();
			}
			return component;
		}

		internal void ReplaceTransform(Transform rect)
		{
			int index = ComponentList.IndexOf(ownTransform);
			ComponentList[index] = rect;
			ownTransform = rect;
		}

		internal void RemoveComponent(Component component)
		{
			ComponentList.Remove(component);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in ComponentList)
			{
				if (type.IsInstanceOfType(c) && !c.destroyed)
				{
					return c;
				}
			}
			if (fromBlankPrefab && type == typeof(RectTransform))
			{
				return AddComponent<RectTransform>();
			}
			return blankPrefabInstance ? AddToBlankPrefabInstance(type) : null;
		}

		// The prefabs are not here: an instance of a blank placeholder prefab holds the game's script the
		// code first asks of it, as the prefab would, its fields filled by BlankPrefabFilled before it wakes.
		internal bool blankPrefabInstance, fromBlankPrefab;

		public static Action<Component> BlankPrefabFilled;

		Component AddToBlankPrefabInstance(Type type)
		{
			if (!typeof(MonoBehaviour).IsAssignableFrom(type) || type.IsAbstract || type.Namespace == "UnityEngine" || type.Namespace == "Zenject")
			{
				return null;
			}
			blankPrefabInstance = false;
			bool wasActive = active;
			SetActiveSilently(false);
			Component component = AddComponent(type);
			if (BlankPrefabFilled != null)
			{
				BlankPrefabFilled(component);
			}
			SetActive(wasActive);
			return component;
		}

		public T[] GetComponents<T>()
		{
			return ComponentList.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
		}

		public Component[] GetComponents(Type type)
		{
			return ComponentList.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		}

		public Component GetComponentInChildren(Type type)
		{
			return GetComponentInChildren(type, false);
		}

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			GameObject blank = BlankInstanceBelow(includeInactive);
			return GetComponentsInChildren(type, includeInactive).FirstOrDefault() ?? (blank != null ? blank.AddToBlankPrefabInstance(type) : null);
		}

		// This object or the first below it that is a blank prefab's instance (as a proxy holds the prefab it loaded).
		GameObject BlankInstanceBelow(bool includeInactive)
		{
			if (blankPrefabInstance)
			{
				return this;
			}
			foreach (Transform child in transform)
			{
				GameObject blank = child.gameObject.activeSelf || includeInactive ? child.gameObject.BlankInstanceBelow(includeInactive) : null;
				if (blank != null)
				{
					return blank;
				}
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return GetComponentsInChildren(type, false);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> found = new List<Component>();
			Collect(this, type, includeInactive, found);
			return found.ToArray();
		}

		static void Collect(GameObject go, Type type, bool includeInactive, List<Component> found)
		{
			if (!includeInactive && !go.active)
			{
				return;
			}
			found.AddRange(go.GetComponents(type));
			foreach (Transform child in go.transform.Children)
			{
				Collect(child.gameObject, type, includeInactive, found);
			}
		}

		public T GetComponentInParent<T>()
		{
			return (T)(object)GetComponentInParent(typeof(T));
		}

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				Component c = t.gameObject.GetComponent(type);
				if (c != null)
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponentsInParent<T>()
		{
			return GetComponentsInParent<T>(false);
		}

		public T[] GetComponentsInParent<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			for (Transform t = transform; t != null; t = t.parent)
			{
				if (includeInactive || t.gameObject.activeInHierarchy)
				{
					found.AddRange(t.gameObject.GetComponents<T>());
				}
			}
			return found.ToArray();
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in ComponentList.ToArray())
			{
				if (c is MonoBehaviour mb)
				{
					received |= mb.ReceiveMessage(methodName, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
			{
				foreach (Component c in t.gameObject.ComponentList.ToArray())
				{
					if (c is MonoBehaviour mb)
					{
						received |= mb.ReceiveMessage(methodName, null);
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string methodName)
		{
			BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			BroadcastMessage(methodName, null, options);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool received = false;
			foreach (Transform t in AllTransforms().ToArray())
			{
				if (!t.gameObject.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in t.gameObject.ComponentList.ToArray())
				{
					if (c is MonoBehaviour mb)
					{
						received |= mb.ReceiveMessage(methodName, parameter);
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject root in EngineLoop.SceneObjects().Where(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy))
				{
					Transform found = root.transform.Find(parts[1]);
					if (found != null && found.gameObject.activeInHierarchy)
					{
						return found.gameObject;
					}
				}
				return null;
			}
			return EngineLoop.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return EngineLoop.SceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		internal override void DestroyNow()
		{
			if (destroyed)
			{
				return;
			}
			foreach (Transform child in transform.Children.ToArray())
			{
				child.gameObject.DestroyNow();
			}
			foreach (Component c in ComponentList.ToArray())
			{
				if (c is MonoBehaviour mb)
				{
					mb.Teardown();
				}
			}
			foreach (Component c in ComponentList.ToArray())
			{
				c.destroyed = true;
			}
			transform.SetParentSilently(null);
			destroyed = true;
			EngineLoop.Unregister(this);
		}
	}
}
