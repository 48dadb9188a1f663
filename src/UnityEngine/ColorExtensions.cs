/*
 * Parses hex digits without a leading '#'. Six digits give RGB with alpha 255, e.g. "FF8000" gives
 * 255, 128, 0, 255; any other length is read as RRGGBBAA.
 */
using System;
using System.Globalization;

namespace UnityEngine
{
	public static class ColorExtensions
	{
		public static Color32 ColorFromHexString(string hex)
		{
			uint netHex = UInt32.Parse(hex, NumberStyles.HexNumber);
			byte r, g, b, a;

			if(hex.Length == 6)
			{
			    r = (byte)((netHex >> 16) & 0xFF);
			    g = (byte)((netHex >> 8) & 0xFF);
			    b = (byte)((netHex) & 0xFF);
			    a = 255;
			}
			else
			{
			    r = (byte)((netHex >> 24) & 0xFF);
			    g = (byte)((netHex >> 16) & 0xFF);
			    b = (byte)((netHex >> 8) & 0xFF);
			    a = (byte)((netHex) & 0xFF);
			}

			return new Color32(r, g, b, a);
		}
	}
}
