using UnityEngine;

public static partial class HierarchyExtensions
{
	/// <summary>
	/// Puts a UI element under this object, keeping its local layout and reading at unit scale.
	/// </summary>
	public static void SetParentUI(this GameObject parent, Transform child)
	{
		child.SetParent(parent.transform, false);
		child.localScale = Vector3.one;
	}
}
