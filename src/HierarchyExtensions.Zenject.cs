using UnityEngine;

public static partial class HierarchyExtensions
{
	/// <summary>
	/// Adds the component and injects it from the container of the nearest CompositionRoot above.
	/// </summary>
	public static T AddComponentWithZenject<T>(this GameObject obj) where T : Component
	{
		T component = obj.AddComponent<T>();
		component.Inject();
		return component;
	}

	/// <summary>
	/// An existing component is returned as it is; only a newly added one is injected.
	/// </summary>
	public static T GetOrAddComponentWithZenject<T>(this GameObject obj) where T : Component
	{
		T component = obj.GetComponent<T>();
		return component != null ? component : obj.AddComponentWithZenject<T>();
	}
}
