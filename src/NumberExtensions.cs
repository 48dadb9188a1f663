/*
 * Numeric and vector helpers. They cover equality with relative tolerance, NaN checks and
 * replacement, dropping z from a Vector3, and whole-number percentages.
 */
using System;
using UnityEngine;

public static class NumberExtensions
{
	public static bool AboutEqual(double x, double y, double epsilonFactor)
	{
		// The tolerance scales with the larger magnitude. For x=100, y=101 and factor 0.01,
		// epsilon is 1.01 and the difference is 1, so the result is true. If one value is 0 and
		// the other is not, the result is false for any factor below 1.
		double epsilon = Math.Max(Math.Abs(x), Math.Abs(y)) * epsilonFactor;
		return Math.Abs(x - y) <= epsilon;
	}

	public static bool AboutEqual(this float x, float y, float epsilonFactor)
	{
		double epsilon = Mathf.Max(Mathf.Abs(x), Mathf.Abs(y)) * epsilonFactor;
		return Mathf.Abs(x - y) <= epsilon;
	}

	public static bool IsValid(this Vector2 vec)
	{
		return !float.IsNaN(vec.x) && !float.IsNaN(vec.y);
	}

	public static bool IsValid(this Vector3 vec)
	{
		return !float.IsNaN(vec.x) && !float.IsNaN(vec.y) && !float.IsNaN(vec.z);
	}

	public static Vector3 RemoveBadValues(this Vector3 vec, float replacementValue = 0f)
	{
		Vector3 result = vec;
		// Each NaN component is replaced on its own. Infinities are left as they are.
		if (float.IsNaN(vec.x))
			result.x = replacementValue;
		if (float.IsNaN(vec.y))
			result.y = replacementValue;
		if (float.IsNaN(vec.z))
			result.z = replacementValue;
		return result;
	}

	public static Vector2 xy(this Vector3 vec3)
	{
		return new Vector2(vec3.x, vec3.y);
	}

	public static int Percent(this double val, double outOf = 100d)
	{
		// Truncates toward zero, so 0.256 gives 25 and -0.256 gives -25.
		return (int)(outOf * val);
	}
}
