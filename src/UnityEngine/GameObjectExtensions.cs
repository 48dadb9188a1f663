/*
 * Hierarchy helpers for GameObjects: finding a descendant by tag, destroying direct children, and
 * setting a layer on a whole subtree.
 */
using UnityEngine;

namespace UnityEngine
{
	//! GameObjectExtensions
	public static class GameObjectExtensions
	{
		/// <summary>
		/// Direct children are checked before any deeper level, then each child's subtree is
		/// searched in order. The method returns null when no descendant matches, and obj itself is
		/// never tested.
		/// </summary>
		public static GameObject FindChildWithTag(this GameObject obj, string tag)
		{
			Transform transform = obj.transform;

			for(int i = 0; i < transform.childCount; ++i)
			{
				GameObject child = transform.GetChild(i).gameObject;
				if(child.tag == tag)
					return child;
			}

			for(int i = 0; i < transform.childCount; ++i)
			{
				GameObject child = transform.GetChild(i).gameObject;
				GameObject childWithTag = FindChildWithTag(child, tag);
				if(childWithTag != null)
					return childWithTag;
			}

			return null;
		}

		public static void DestroyChildren(this GameObject obj)
		{
			Transform transform = obj.transform;
			int count = transform.childCount;
			// Object.Destroy waits until the end of the frame, so the count and indices stay valid
			// during this loop and the children exist until then.
			for(int i = 0; i < count; ++i)
			{
				Transform t = transform.GetChild(i);
				Object.Destroy(t.gameObject);
			}
		}

		public static void SetLayerRecursively(this GameObject obj, int _layer)
		{
			obj.layer = _layer;
			Transform t = obj.transform;
			int count = t.childCount;
			for( int i=0; i<count; ++i ){
				Transform t2 = t.GetChild(i);
				SetLayerRecursively( t2.gameObject, _layer );
			}
		}
	}
}
