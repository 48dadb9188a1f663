using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.MVP.Common
{
	/// <summary>
	/// Hierarchy searches used by the views and controllers. "Bottom" searches the object itself
	/// and then everything below it.
	/// </summary>
	public static class ComponentUtility
	{
		public static T FindComponentBottom<T>(Transform root, bool includeInactive)
		{
			if (root == null)
				return default(T);

			return root.gameObject.GetComponentInChildren<T>(includeInactive);
		}

		public static T FindComponentBottom<T>(this GameObject root, bool includeInactive = false)
		{
			if (root == null)
				return default(T);

			return root.GetComponentInChildren<T>(includeInactive);
		}

		/// <summary>
		/// Returns an empty list, never null, when nothing matches.
		/// </summary>
		public static List<T> FindComponentsBottom<T>(this GameObject root, bool includeInactive = false)
		{
			List<T> found = new List<T>();

			if (root == null)
				return found;

			found.AddRange(root.GetComponentsInChildren<T>(includeInactive));

			return found;
		}

		/// <summary>
		/// Puts the child under this object the way UI elements are parented: the child keeps its
		/// local position, rotation and scale.
		/// </summary>
		public static void SetParentUI(this GameObject parent, Transform child)
		{
			child.SetParent(parent.transform, false);
		}

		/// <summary>
		/// Resets the local position, rotation and scale, so the object sits exactly on its
		/// parent.
		/// </summary>
		public static void SetZero(this Transform transform)
		{
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			transform.localScale = Vector3.one;
		}
	}
}
