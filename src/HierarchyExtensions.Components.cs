using System.Collections.Generic;
using UnityEngine;

public static partial class HierarchyExtensions
{
	public static T GetOrAddComponent<T>(this GameObject obj) where T : Component
	{
		T component = obj.GetComponent<T>();
		return component != null ? component : obj.AddComponent<T>();
	}

	/// <summary>
	/// Lists the object's components, one line each, at the given indent.
	/// </summary>
	static void InternalLog(GameObject go, LogMode mode, string indent, List<string> dump)
	{
		foreach (Component component in go.GetComponents<Component>())
		{
			dump.Add(indent + "[" + component.GetType().Name + "]");
		}
	}
}
