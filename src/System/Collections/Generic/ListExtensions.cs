/*
 * Random pick and removal helpers for lists. On an empty list, GetRandom returns the default and
 * RemoveRandom does nothing.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace System.Collections.Generic
{
	public static class ListExtensions
	{
		public static T GetRandom<T>(this IList<T> list)
		{
			if(list.Count > 0)
			{
				int randomIndex = Convert.ToInt32(Mathf.Floor(UnityEngine.Random.Range(0.0f, 1.0f) * list.Count));
				// The float range can return 1, so with 4 items 1 × 4 floors to 4, which is
				// clamped to index 3.
				randomIndex = Mathf.Clamp(randomIndex, 0, list.Count - 1);
				return list[randomIndex];
			}

			return default(T);
		}

		public static void RemoveRandom<T>(this IList<T> list)
		{
			if(list.Count > 0)
			{
				int randomIndex = UnityEngine.Random.Range(0, list.Count);
				list.RemoveAt(randomIndex);
			}
		}

		public static void RemoveRandom<T>(this IList<T> list, int count)
		{
			// Asking for more removals than there are items just empties the list.
			for(int i = 0; i < count; ++ i)
			{ list.RemoveRandom(); }
		}
	}
}
