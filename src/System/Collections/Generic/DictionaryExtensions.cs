/*
 * Adds lenient reads to any IDictionary. Each typed getter returns the supplied default when the
 * key is absent; otherwise it converts the stored value with System.Convert, which can throw for
 * values that do not convert. AnyKey and AnyValue return the first enumerated entry's key or
 * value, or the type default when the dictionary is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace System.Collections.Generic
{
	public static class DictionaryExtensions
	{
		public static KeyType AnyKey<KeyType, ValueType>(this IDictionary<KeyType, ValueType> dict)
		{
			foreach(var pair in dict)
				return pair.Key;

			return default(KeyType);
		}
	
		public static ValueType AnyValue<KeyType, ValueType>(this IDictionary<KeyType, ValueType> dict)
		{
			foreach(var pair in dict)
				return pair.Value;

			return default(ValueType);
		}

		public static object GetObject<KeyType, ValueType>(this IDictionary<KeyType, ValueType> dict, KeyType key, object defaultValue)
		{
			if(dict.ContainsKey(key))
				return dict[key];

			return defaultValue;
		}

		public static string GetString<KeyType, ValueType>(this IDictionary<KeyType, ValueType> dict, KeyType key, string defaultValue)
		{
			// A key that is present but holds null converts to an empty string, not to
			// defaultValue.
			if(dict.ContainsKey(key))
			{
				var obj = dict[key];
				return Convert.ToString(obj);
			}

			return defaultValue;
		}

		public static bool GetBoolean<KeyType, ValueType>(this IDictionary<KeyType, ValueType> dict, KeyType key, bool defaultValue)
		{
			if(dict.ContainsKey(key))
			{
				var obj = dict[key];
				return Convert.ToBoolean(obj);
			}

			return defaultValue;
		}

		/// <summary>
		/// Conversion follows the Convert rules, e.g. the string "12" gives 12, a double 2.5 rounds
		/// to 2, and "abc" throws.
		/// </summary>
		public static int GetInt<KeyType, ValueType>(this IDictionary<KeyType, ValueType> dict, KeyType key, int defaultValue)
		{
			if(dict.ContainsKey(key))
			{
				var obj = dict[key];
				return Convert.ToInt32(obj);
			}

			return defaultValue;
		}

		public static float GetFloat<KeyType, ValueType>(this IDictionary<KeyType, ValueType> dict, KeyType key, float defaultValue)
		{
			if(dict.ContainsKey(key))
			{
				var obj = dict[key];
				return Convert.ToSingle(obj);
			}

			return defaultValue;
		}

		public static double GetDouble<KeyType, ValueType>(this IDictionary<KeyType, ValueType> dict, KeyType key, double defaultValue)
		{
			if(dict.ContainsKey(key))
			{
				var obj = dict[key];
				return Convert.ToDouble(obj);
			}

			return defaultValue;
		}

		public static DateTime GetDate<KeyType, ValueType>(this IDictionary<KeyType, ValueType> dict, KeyType key, DateTime defaultValue)
		{
			if(dict.ContainsKey(key))
			{
				var obj = dict[key];
				return Convert.ToDateTime(obj);
			}

			return defaultValue;
		}

		public static EnumType GetEnum<KeyType, ValueType, EnumType>(this IDictionary<KeyType, ValueType> dict, KeyType key, EnumType defaultValue)
		{
			// Reads through GetString, so a missing key, a null value and an empty string all
			// return defaultValue.
			string value = dict.GetString(key, null);

			if(!string.IsNullOrEmpty(value))
			{
				try
				{
					// Matching is case-sensitive. A value that fails to parse is logged, and
					// defaultValue is returned.
					EnumType enumValue = (EnumType)Enum.Parse(typeof(EnumType), value, false);
					return enumValue;
				}
				catch(Exception ex)
				{
					Debug.LogError(ex.ToString());
				}
			}

			return defaultValue;
		}

		public static void AddEntriesFromDictionary<KeyType, ValueType>(this IDictionary<KeyType, ValueType> dict, IDictionary<KeyType, ValueType> other)
		{
			// Existing keys are overwritten by the values from other.
			foreach(var pair in other)
			{
				dict[pair.Key] = pair.Value;
			}
		}
	}
}
