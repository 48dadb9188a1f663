// Stand-in for the PubNub client: its helper that turns \uXXXX escapes of a JSON text back into characters.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace PubNubMessaging.Core
{
	public static class PubnubCryptoBase
	{
		private static readonly Regex UnicodeEscape = new Regex(@"\\u([0-9a-fA-F]{4})");

		public static string ConvertHexToUnicodeChars(string value)
		{
			return UnicodeEscape.Replace(value, m => ((char)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)).ToString());
		}
	}
}
