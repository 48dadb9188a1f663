/*
 * Treats a destroyed Unity object as null, which a plain object reference check would miss.
 */
using System;
using UnityEngine;

namespace BridaFen.IsNullForReal
{
    public static class Object_Extension
    {
        public static bool IsNullOrDestroyed(this object self)
        {
            return self == null || self.Equals(null);
        }
    }
}
