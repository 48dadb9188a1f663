/*
 * Helpers for printing sequences, converting collections between element types, and parsing
 * compact argument strings. The cast methods share one pattern. They first compare the target and
 * source element types through reflection and return null if the types do not match. They then
 * convert each element with as, so an element that cannot convert becomes null rather than
 * throwing. StringToArgs parses "value:type" lists into boxed values and stops quietly at the
 * first entry it cannot read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class Extensions
{
	public static string PrintArray<T>(this IEnumerable<T> enumerable)
	{
		// Each element goes through ToString, so a list of 1, 2, 3 prints as "(1,2,3)" and an
		// empty sequence prints as "()". A null element throws here.
		return "(" + string.Join(",", enumerable.Select(x => x.ToString()).ToArray()) + ")";
	}

	public static Dictionary<T, U> CastToDictionary<T, U, V, W>(this Dictionary<V, W> dictionaryToCast)
		where T : IConvertible
		where U : class
		where V : IConvertible
		where W : class
	{
		// Type check: the cast goes ahead only if W can be assigned to U, or if W is one of the
		// interfaces of U. Otherwise the method returns null, even when the dictionary itself is
		// null.
		if (!typeof(U).IsAssignableFrom(typeof(W)) && !typeof(U).GetInterfaces().Contains(typeof(W)))
			return null;

		var result = new Dictionary<T, U>();
		if (dictionaryToCast == null)
			return null;

		foreach (KeyValuePair<V, W> pair in dictionaryToCast)
		{
			// Keys are converted by Convert.ChangeType, which rounds. Double keys 1.2 and 1.4 cast
			// to int both become 1, so Add throws on the duplicate.
			result.Add((T)Convert.ChangeType(pair.Key, typeof(T)), pair.Value as U);
		}
		return result;
	}

	public static List<T> CastToList<T, U>(this List<U> listToCast) where T : class where U : class
	{
		if (!typeof(T).IsAssignableFrom(typeof(U)) && !typeof(T).GetInterfaces().Contains(typeof(U)))
			return null;

		var result = new List<T>();
		if (listToCast == null)
			return null;

		foreach (U item in listToCast)
		{
			result.Add(item as T);
		}
		return result;
	}

	public static T[][] CastToMultidimensionalArray<T, U>(this U[][] arrayToCast) where T : class where U : class
	{
		if (arrayToCast == null)
			return null;

		if (!typeof(T).IsAssignableFrom(typeof(U)) && !typeof(T).GetInterfaces().Contains(typeof(U)))
			return null;

		var result = new T[arrayToCast.Length][];
		for (int i = 0; i < arrayToCast.Length; i++)
		{
			// Each inner row passes through CastToArray on its own. A null row stays null in the
			// result.
			result[i] = CastToArray<T, U>(arrayToCast[i]);
		}
		return result;
	}

	public static T[] CastToArray<T, U>(this U[] arrayToCast) where T : class where U : class
	{
		if (arrayToCast == null)
			return null;

		if (!typeof(T).IsAssignableFrom(typeof(U)) && !typeof(T).GetInterfaces().Contains(typeof(U)))
			return null;

		T[] result = Array.ConvertAll(arrayToCast, input => input as T);
		return result;
	}

	/// <summary>
	/// Unlike the other casts there is no type check, so elements that do not convert to T simply
	/// become null.
	/// </summary>
	public static T[] CastToAssignableArray<T, U>(this U[] arrayToCast) where T : class where U : class
	{
		if (arrayToCast == null)
			return null;

		T[] result = arrayToCast.Select(x => x as T).ToArray();
		return result;
	}

	/// <summary>
	/// Returns null both for null input and for an object that is not a U, so callers cannot tell
	/// those two cases apart.
	/// </summary>
	public static U TryCast<U>(this object objectToCast) where U : class
	{
		if (objectToCast == null)
			return null;

		return objectToCast as U;
	}

	/// <summary>
	/// Parses a string of the form "value:type,value:type" into an argument array.
	/// </summary>
	public static object[] StringToArgs(this string modelString)
	{
		if (string.IsNullOrEmpty(modelString))
			return null;

		var args = new List<object>();
		try
		{
			// Example: "5:int,true:bool,x:null" yields [5, true, null]. Type names are compared
			// after ToLower, so "INT" also works. Entries with an unknown type name are skipped
			// without adding anything.
			string[] entries = modelString.Split(',');
			foreach (string entry in entries)
			{
				string[] parts = entry.Split(':');
				// An entry without a colon makes parts[1] throw, and a bad number makes Parse
				// throw. The catch below then ends parsing and keeps only the values read before
				// that entry.
				string typeName = parts[1];
				string value = parts[0];
				if (typeName.ToLower() == "null")
				{
					args.Add(null);
				}
				else if (typeName.ToLower() == "bool")
				{
					args.Add(bool.Parse(value));
				}
				else if (typeName.ToLower() == "int")
				{
					args.Add(int.Parse(value));
				}
				else if (typeName.ToLower() == "long")
				{
					args.Add(long.Parse(value));
				}
			}
		}
		catch (Exception)
		{
		}
		return args.ToArray();
	}

	public static List<T> CloneList<T>(this List<T> sourceList) where T : class
	{
		// Shallow copy: the new list holds the same element references. A null source makes
		// AddRange throw.
		var result = new List<T>();
		result.AddRange(sourceList);
		return result;
	}
}
