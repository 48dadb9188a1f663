/*
 * Unity scene-graph helpers for GameObjects and Transforms, covering activation, reparenting,
 * instantiation, child destruction, name and predicate searches, interface lookup, dependency
 * injection and camera discovery. The InstantiateAsChild overloads all funnel into the
 * GameObject-prefab version, which instantiates the prefab and then reparents it through
 * MakeChild. LogState walks each root object and recurses through InternalLog, which carries the
 * indent string and a shared list of lines down the hierarchy. The Inject methods locate the
 * nearest CompositionRoot above the object and hand the work to its container.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Zenject;

public static partial class HierarchyExtensions
{
	public enum LogMode
	{
		Basic = 0,
		Layers = 1,
		Components = 2
	}

	/// <summary>
	/// When true, log lines show the full path from PathName instead of the bare object name.
	/// </summary>
	static readonly bool kShowPaths;
	static readonly string kNextIndent = "    ";

	public static void SafeSetActive(this GameObject obj, bool value)
	{
		// Unity's overloaded == also treats a destroyed object as null here, so the call is a
		// no-op on destroyed objects.
		if (obj == null)
			return;

		// SetActive is only called when the current state differs from the requested one.
		if (obj.activeSelf != value)
			obj.SetActive(value);
	}

	public static string PathName(this GameObject go)
	{
		// Builds the path recursively from the root down. An object named Button under Panel under
		// Root gives "Root/Panel/Button".
		Transform transform = go.transform;
		if (transform.parent != null)
			return PathName(transform.parent.gameObject) + "/" + go.name;

		return go.name;
	}

	public static void LogState(LogMode mode = LogMode.Basic)
	{
		var dump = new List<string>();
		string indent = string.Empty;
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
		{
			Transform transform = go.GetComponent<Transform>();
			if (transform == null)
			{
				dump.Add(string.Format("{0}{1} with no transform", indent, go.name));
			}
			else
			{
				// Only root objects start a walk, because InternalLog already visits every
				// descendant. This keeps each object from being listed more than once.
				if (transform.parent != null)
					continue;

				InternalLog(transform, mode, indent, dump);
			}
		}
	}

	static void InternalLog(Transform parent, LogMode mode, string indent, List<string> dump)
	{
		GameObject go = parent.gameObject;
		string layer = string.Empty;
		// The layer name is added only for non-default layers, and only in Layers or Components
		// mode.
		if (mode >= LogMode.Layers && go.layer != 0)
			layer = " (" + LayerMask.LayerToName(go.layer) + ")";

		dump.Add(string.Format("{0}{1}{3}{2}", indent, kShowPaths ? PathName(go) : go.name, go.activeSelf ? string.Empty : " (disabled)", layer));
		// The deeper indent is passed to the children by value, so siblings share the same depth
		// and this level's string is left as it was.
		indent += kNextIndent;
		if (mode >= LogMode.Components)
			InternalLog(go, mode, indent, dump);

		foreach (Transform child in parent)
		{
			InternalLog(child, mode, indent, dump);
		}
	}

	public static void MakeChild(this Transform transform, Transform child)
	{
		// Assigning parent keeps the child's world placement and rewrites its local values.
		// Restoring the saved local position, rotation and scale makes the child keep its old
		// local offset under the new parent. For example, a child at local (1,0,0) stays at
		// (1,0,0) relative to the new parent.
		Vector3 localPosition = child.localPosition;
		Vector3 localScale = child.localScale;
		Quaternion localRotation = child.localRotation;
		child.transform.parent = transform;
		child.localScale = localScale;
		child.localPosition = localPosition;
		child.localRotation = localRotation;
	}

	public static GameObject InstantiateAsChild(this GameObject parent, GameObject prefab)
	{
		GameObject instance = UnityEngine.Object.Instantiate<GameObject>(prefab);
		// If Instantiate yields null, the method returns null before any reparenting happens.
		if (instance == null)
			return null;

		MakeChild(parent.transform, instance.transform);
		return instance;
	}

	public static GameObject InstantiateAsChild(this Transform parent, GameObject prefab)
	{
		return InstantiateAsChild(parent.gameObject, prefab);
	}

	public static Transform InstantiateAsChild(this GameObject parent, Transform prefab)
	{
		GameObject instance = InstantiateAsChild(parent, prefab.gameObject);
		if (instance == null)
			return null;

		return instance.transform;
	}

	public static Coroutine StartCoroutine(this GameObject obj, IEnumerator routine)
	{
		// The routine runs on a MonoBehaviour fetched or added by GetOrAddComponent. Its lifetime
		// is therefore tied to that component and to the object's active state.
		MonoBehaviour behaviour = GetOrAddComponent<MonoBehaviour>(obj);
		return behaviour.StartCoroutine(routine);
	}

	public static Transform InstantiateAsChild(this Transform parent, Transform prefab)
	{
		GameObject instance = InstantiateAsChild(parent.gameObject, prefab.gameObject);
		if (instance == null)
			return null;

		return instance.transform;
	}

	public static void DestroyChildren(this Transform parent)
	{
		// The loop always takes child 0 until none are left.
		while (parent.childCount > 0)
		{
			Transform child = parent.GetChild(0);
			// Destroy is deferred to the end of the frame, so the child is detached first. Without
			// this, childCount would never drop and the loop would not end.
			child.parent = null;
			UnityEngine.Object.Destroy(child.gameObject);
		}
	}

	public static void DestroyChildrenImmediate(this Transform parent)
	{
		while (parent.childCount > 0)
		{
			Transform child = parent.GetChild(0);
			child.SetParent(null);
			UnityEngine.Object.DestroyImmediate(child.gameObject);
		}
	}

	public static void AddLocalPosition(this Transform transform, Vector3 delta)
	{
		Vector3 position = transform.localPosition;
		position += delta;
		transform.localPosition = position;
	}

	public static T FindChild<T>(this Transform parent, string name) where T : Component
	{
		// Looks up a child by name through Transform.FindChild. Returns null when no such child
		// exists, and null when the child lacks a T component.
		Transform child = parent.FindChild(name);
		if (child == null)
			return null;

		return child.GetComponent<T>();
	}

	public static Transform FindParent(this Transform child, string name)
	{
		// GetComponentsInParent includes the starting transform itself and inactive ancestors. If
		// the child's own name matches, the child itself is returned. Matches are tested from the
		// object upward, so the nearest match wins.
		Transform[] parents = child.GetComponentsInParent<Transform>(true);
		Transform result = parents.FirstOrDefault(t => t.name == name);
		return result;
	}

	public static Transform FindChildRecursive(this Transform parent, string name)
	{
		// The search covers the parent itself and all descendants, inactive ones included. The
		// parent is tested first, so it is returned if its own name matches.
		Transform[] children = parent.GetComponentsInChildren<Transform>(true);
		Transform result = children.FirstOrDefault(t => t.name == name);
		return result;
	}

	public static Transform[] FindChildren(this Transform parent, Func<Transform, bool> predicate)
	{
		// The predicate is also applied to the parent transform, which GetComponentsInChildren
		// includes.
		Transform[] children = parent.GetComponentsInChildren<Transform>(true);
		IEnumerable<Transform> matches = children.Where(predicate);
		return matches.ToArray();
	}

	public static IEnumerable<T> GetComponentsInChildrenNonRecursive<T>(this Transform parent) where T : Component
	{
		var result = new List<T>();
		// Only direct children are checked, and only the first T component on each child is taken.
		for (int i = 0; i < parent.childCount; i++)
		{
			T component = parent.GetChild(i).GetComponent<T>();
			if (component != null)
				result.Add(component);
		}
		return result;
	}

	public static bool HasChild(this Transform trans)
	{
		return trans.childCount > 0;
	}

	public static List<T> GetInterfacesInGameObject<T>(this GameObject obj) where T : class
	{
		var result = new List<T>();
		foreach (Component component in obj.GetComponents<Component>())
		{
			// Uses as on each component, so T can be an interface. Every component that implements
			// it is collected, in component order.
			T item = component as T;
			if (item != null)
				result.Add(item);
		}
		return result;
	}

	public static T GetInterfaceInGameObject<T>(this GameObject obj) where T : class
	{
		foreach (Component component in obj.GetComponents<Component>())
		{
			T item = component as T;
			if (item != null)
				return item;
		}
		return null;
	}

	public static T SafeGetComponentInChildren<T>(this GameObject obj) where T : Component
	{
		// Searches the object and its descendants, inactive ones included, and returns the first
		// match or null.
		T[] components = obj.GetComponentsInChildren<T>(true);
		if (CollectionExtensions.IsNullOrEmpty<T>(components))
			return null;

		return components[0];
	}

	public static void Inject(this Component component)
	{
		if (component == null)
			return;

		// Uses the nearest CompositionRoot on this object or above it. With none found, injection
		// is skipped quietly.
		CompositionRoot root = component.gameObject.GetComponentInParent<CompositionRoot>();
		if (root == null)
			return;

		// Injects into the single component only, with no extra arguments.
		root.Container.Inject(component, Enumerable.Empty<object>(), false);
	}

	public static void Inject(this GameObject gameObject)
	{
		if (gameObject == null)
			return;

		CompositionRoot root = gameObject.GetComponentInParent<CompositionRoot>();
		if (root == null)
			return;

		root.Container.InjectGameObject(gameObject, true, true);
	}

	public static void BroadcastToAll(string message, object param = null)
	{
		GameObject[] objects = (GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
		foreach (GameObject go in objects)
		{
			// Only root objects are messaged. BroadcastMessage already reaches all their
			// descendants, so each object gets the message once. DontRequireReceiver avoids an
			// error for objects that have no handler.
			if (go && go.transform.parent == null)
				go.gameObject.BroadcastMessage(message, param, SendMessageOptions.DontRequireReceiver);
		}
	}

	public static Camera FindMyCamera(this GameObject obj, bool fallbackToMain = true, bool searchParentCam = true, bool searchForWorldCanvas = true)
	{
		if (obj == null)
			return fallbackToMain ? Camera.main : null;

		// Lookup order: a Camera on the object or its ancestors, then the worldCamera of the
		// nearest Canvas above it, then Camera.main if fallbackToMain is set. Each step runs only
		// while nothing has been found yet.
		Camera camera = null;
		if (searchParentCam && camera == null)
			camera = obj.GetComponentInParent<Camera>();

		if (searchForWorldCanvas && camera == null)
		{
			Canvas canvas = obj.GetComponentInParent<Canvas>();
			if (canvas != null)
				camera = canvas.worldCamera;
		}

		return fallbackToMain && camera == null ? Camera.main : camera;
	}

	public static Camera FindMyCamera(this Component comp, bool fallbackToMain = true, bool searchParentCam = true, bool searchForWorldCanvas = true)
	{
		if (comp == null)
			return fallbackToMain ? Camera.main : null;

		return FindMyCamera(comp.gameObject, fallbackToMain, searchParentCam, searchForWorldCanvas);
	}
}
