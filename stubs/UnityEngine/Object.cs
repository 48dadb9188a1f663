// Stand-in for the Unity engine: Object, the base of engine objects (names, destruction, cloning, lookup).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class UnassignedReferenceException : Exception
	{
		public UnassignedReferenceException(string message) : base(message)
		{
		}
	}

	public class Object
	{
		static int nextId;
		int instanceId = System.Threading.Interlocked.Increment(ref nextId);
		internal bool destroyed;
		string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
			{
				return an && bn;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			if (other == null)
			{
				return destroyed;
			}
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return instanceId;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}

		/// <summary>
		/// Destroy and Destroy(obj, t) only queue the object with EngineLoop, and an already
		/// destroyed or null object is ignored; DestroyImmediate flips the flag at once.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj))
			{
				EngineLoop.ScheduleDestroy(obj, 0f);
			}
		}

		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj))
			{
				EngineLoop.ScheduleDestroy(obj, t);
			}
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!IsNull(obj))
			{
				obj.DestroyNow();
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// Unity applies DontDestroyOnLoad only to root objects and warns about others, while
			// this stub sets the flag on the root of the hierarchy that holds the target.
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
			{
				go.transform.root.gameObject.dontDestroyOnLoad = true;
			}
		}

		public static Object Instantiate(Object original)
		{
			return Clone(original, null, false, null, null);
		}

		public static Object Instantiate(Object original, Transform parent)
		{
			return Clone(original, parent, false, null, null);
		}

		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
		{
			return Clone(original, parent, instantiateInWorldSpace, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, null, true, position, rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			return Clone(original, parent, true, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Clone(original, null, false, null, null);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Clone(original, parent, false, null, null);
		}

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			return (T)Clone(original, parent, worldPositionStays, null, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Clone(original, null, true, position, rotation);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return (T)Clone(original, parent, true, position, rotation);
		}

		static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
		{
			if (IsNull(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject sourceRoot = original as GameObject ?? (original as Component)?.gameObject;
			if (sourceRoot == null)
			{
				// An Object that is neither a GameObject nor a Component is copied with
				// MemberwiseClone, so reference fields such as lists stay shared with the
				// original, whereas Unity copies the serialized data into the new object.
				Object copy = (Object)original.MemberwiseClone();
				copy.ResetIdentity();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CloneTree(sourceRoot, map);
			clone.name = sourceRoot.name + "(Clone)";
			// The copy holds the original's data before it is placed under its parent and wakes there.
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			if (parent != null)
			{
				clone.transform.SetParent(parent, worldStays);
			}
			if (position.HasValue)
			{
				clone.transform.position = position.Value;
			}
			if (rotation.HasValue)
			{
				clone.transform.rotation = rotation.Value;
			}
			clone.blankPrefabInstance = clone.fromBlankPrefab = sourceRoot.isAsset && sourceRoot.ComponentList.All(c => c is Transform);
			clone.isAsset = false;
			foreach (Transform t in clone.GetComponentsInChildren<Transform>(true))
			{
				t.gameObject.isAsset = false;
				EngineLoop.Register(t.gameObject);
			}
			clone.RefreshActive();
			return map[original];
		}

		void ResetIdentity()
		{
			instanceId = System.Threading.Interlocked.Increment(ref nextId);
			destroyed = false;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, true);
			map[source] = copy;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.SetActiveSilently(source.activeSelf);
			if (source.transform is RectTransform)
			{
				copy.transform.MakeRect();
			}
			copy.transform.CopyLocalFrom(source.transform);
			map[source.transform] = copy.transform;
			foreach (Component c in source.ComponentList)
			{
				if (c is Transform)
				{
					continue;
				}
				Component cc = copy.AttachComponent(c.GetType(), false);
				map[c] = cc;
			}
			foreach (Transform child in source.transform)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.SetParentSilently(copy.transform);
			}
			return copy;
		}

		static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && !engineBases.Contains(t); t = t.BaseType)
			{
				// Every instance field declared below the engine base classes is copied, public or
				// private, serialized or not, while Unity copies only the fields it serializes and
				// leaves the others at their initial values.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			if (from is Behaviour b)
			{
				((Behaviour)to).enabledState = b.enabledState;
			}
		}

		// A reference into the copied hierarchy points at the copy; a serialized plain class (and a list or
		// array of them) is copied with its object, as the engine serializes it by value (ten levels deep).
		static object Remap(object value, Dictionary<Object, Object> map, int depth = 0)
		{
			if (value is Object o)
			{
				return map.TryGetValue(o, out Object mapped) ? mapped : value;
			}
			if (value is Array array && CopiedByValue(array.GetType().GetElementType(), depth))
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(Remap(copy.GetValue(i), map, depth + 1), i);
				}
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>)
				&& CopiedByValue(value.GetType().GetGenericArguments()[0], depth))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					copy.Add(Remap(item, map, depth + 1));
				}
				return copy;
			}
			if (value != null && SerializedClass(value.GetType()) && depth < 10)
			{
				object copy = Activator.CreateInstance(value.GetType(), true);
				for (Type t = value.GetType(); t != null && t != typeof(object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						f.SetValue(copy, Remap(f.GetValue(value), map, depth + 1));
					}
				}
				return copy;
			}
			return value;
		}

		static bool CopiedByValue(Type element, int depth)
		{
			return typeof(Object).IsAssignableFrom(element) || (SerializedClass(element) && depth < 10);
		}

		static bool SerializedClass(Type type)
		{
			return type.IsClass && type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type) && !(type.Namespace ?? "").StartsWith("System")
				&& type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static Object FindObjectOfType(Type type)
		{
			return FindObjectsOfType(type).FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in EngineLoop.SceneObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					found.Add(go);
				}
				foreach (Component c in go.ComponentList)
				{
					if (type.IsInstanceOfType(c))
					{
						found.Add(c);
					}
				}
			}
			return found.ToArray();
		}
	}
}
