/*
 * Converts a hex colour string to a Color32, reading six digits as opaque RGB and any other
 * parsable length as RGBA.
 */
using System;
using UnityEngine;
using System.Globalization;

namespace BridaFen.Chat.Infrastructure
{
    public static class ColorHelper
    {
        public static Color32 ColorFromHexString (string hex)
        {
            uint val;
            // Unparsable input, including a leading '#' or "0x", which HexNumber rejects, yields
            // gray.
            if (!UInt32.TryParse (hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out val))
            {
                return Color.gray;
            }

            byte r, g, b, a;
            // "FF8000" gives 255, 128, 0, 255; a short "FFF" takes the RGBA branch and gives 0, 0,
            // 15, 255.
            if (hex.Length == 6)
            {
                r = (byte)((val >> 16) & 0xFF);
                g = (byte)((val >> 8) & 0xFF);
                b = (byte)((val >> 0) & 0xFF);
                a = 255;
            } 
            else
            {
                r = (byte)((val >> 24) & 0xFF);
                g = (byte)((val >> 16) & 0xFF);
                b = (byte)((val >> 8) & 0xFF);
                a = (byte)((val >> 0) & 0xFF);
            }
            
            return new Color32 (r, g, b, a);
        }
    }
}
