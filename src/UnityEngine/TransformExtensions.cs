/*
 * Moves a transform's local position, rotation or scale a fraction k toward a target, with k
 * clamped to 0–1. Calling one of these each frame with k of 0.5 halves the remaining gap every
 * time.
 */
using UnityEngine;

namespace UnityEngine
{
	public static class TransformExtensions
	{
		public static void SetSmoothedLocalPosition(this Transform tr, Vector3 p1, float k)
		{
			Vector3 p0 = tr.localPosition;
			tr.localPosition = Vector3.Lerp(p0, p1, k);
		}
		
		public static void SetSmoothedLocalRotation(this Transform tr, Quaternion r1, float k)
		{
			Quaternion r0 = tr.localRotation;
			tr.localRotation = Quaternion.Slerp(r0, r1, k);
		}
		
		public static void SetSmoothedLocalScale (this Transform tr, Vector3 s1, float k)
		{
			Vector3 s0 = tr.localScale;
			tr.localScale = Vector3.Lerp(s0, s1, k);
		}
	}
}
