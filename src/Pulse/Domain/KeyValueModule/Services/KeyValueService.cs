/*
 * Turns the string settings from the key-value repository into typed values. Missing or empty
 * entries are read as 0, 0.0 or false.
 */
using System;

using BridaFen.Pulse.Domain.KeyValueModule.Repositories;

namespace BridaFen.Pulse.Domain.KeyValueModule.Services
{

	public class KeyValueService : IKeyValueService
	{
		#region Repositories
		private IKeyValueRepository _keyValueRepository = null;
		#endregion
		public KeyValueService(IKeyValueRepository keyValueRepository)
		{
			if (keyValueRepository == null) {
				throw new ArgumentNullException ("IKeyValueRepository == null");
			}
			
			_keyValueRepository = keyValueRepository;
		}

		#region IKeyValueService implementation

		public string GetStringValue(string key)
		{
			return _keyValueRepository.GetStringValue(key);
		}

		public int GetIntValue(string key)
		{
			string value = GetStringValue(key);
			if (string.IsNullOrEmpty(value))
			{
				value = "0";
			}
			// A value that is not a whole number, such as 1.5, makes Convert.ToInt32 throw a
			// FormatException.
			return Convert.ToInt32(value);
		}

		/// <summary>
		/// Parses with the invariant culture, as the stored values use a dot for decimals whatever
		/// the device locale.
		/// </summary>
		public float GetFloatValue(string key)
		{
			string value = GetStringValue(key);
			if (string.IsNullOrEmpty(value))
			{
				value = "0.0";
			}
			return Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		public bool GetBoolValue(string key)
		{
			string value = GetStringValue(key);
			if (string.IsNullOrEmpty(value))
			{
				value = "false";
			}
			// Convert.ToBoolean accepts true or false in any letter case, and other text, such as
			// 1, throws a FormatException.
			return Convert.ToBoolean(value);
		}

		#endregion
	}
}
