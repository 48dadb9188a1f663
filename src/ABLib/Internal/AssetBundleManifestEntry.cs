/*
 * Holds one asset bundle manifest record: a name, a nonzero size and CRC, and a list of dependency
 * names with duplicates removed. Serialize writes name, size, crc, the dependency count and each
 * dependency in that order. Deserialize reads the same order and builds the result through the
 * constructor, so stored data gets the same checks as new entries. Equals, GetHashCode, == and !=
 * compare only the name, so two entries with different sizes or CRCs still count as equal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BridaFen.ABLib.Internal {
public class AssetBundleManifestEntry : IEquatable<AssetBundleManifestEntry> {
    public readonly string name;
    public readonly uint size;
    public readonly uint crc;
    private readonly string[] _dependencyNames;

    public AssetBundleManifestEntry(string name,
    uint size,
    uint crc,
    IEnumerable<string> dependencyNames = null) {
        if (string.IsNullOrEmpty(name)) {
            throw new ArgumentNullException("name");
        }
        if  (size < 1) {
            throw new ArgumentOutOfRangeException("size");
        }
        // A stored CRC of zero makes Deserialize throw here, because it goes through this
        // constructor.
        if  (crc < 1) {
            throw new ArgumentOutOfRangeException("crc");
        }
        this.name = name;
        this.size = size;
        this.crc = crc;
        // A null argument becomes an empty array, and Distinct keeps the first occurrence in
        // order, so {"a","b","a"} is stored as {"a","b"}.
        this._dependencyNames = (dependencyNames ?? new string[0]).Distinct().ToArray();
    }

    public IEnumerable<string> DependencyNames {
        get {
            return _dependencyNames;
        }
    }

    public void Serialize(BinaryWriter writer) {
        writer.Write(name);
        writer.Write(size);
        writer.Write(crc);
        // The count is written as an Int32 before the strings, which is the layout Deserialize
        // expects.
        writer.Write(_dependencyNames.Length);
        for (int i = 0; i < _dependencyNames.Length; i++) {
            writer.Write(_dependencyNames[i]);
        }
    }

    public static AssetBundleManifestEntry Deserialize(BinaryReader reader) {
        var name = reader.ReadString();
        var size = reader.ReadUInt32();
        var crc = reader.ReadUInt32();
        var dependencyNames = new string[reader.ReadInt32()];
        for (int i = 0; i < dependencyNames.Length; i++) {
            dependencyNames[i] = reader.ReadString();
        }
        return new AssetBundleManifestEntry(
            name, size, crc, dependencyNames);
    }

    public override string ToString() {
        // The CRC is printed in hex, so name "x", size 10 and crc 255 give "x:10:FF".
        return string.Join(":", new string[] { name, size.ToString(), crc.ToString("X") });
    }

    public override bool Equals(object obj) {
        if (obj == null) {
            return false;
        }
        var other = obj as AssetBundleManifestEntry;
        if ((object)other == null) {
            return false;
        }
        return name == other.name;
    }

    public bool Equals(AssetBundleManifestEntry entry) {
        if ((object)entry == null) {
            return false;
        }
        return name == entry.name;
    }

    public override int GetHashCode() {
        // The hash uses only the name, matching Equals; the constructor guarantees the name is not
        // null.
        return name.GetHashCode();
    }

    public static bool operator == (AssetBundleManifestEntry a, AssetBundleManifestEntry b) {
        if (ReferenceEquals(a, b)) {
            return true;
        }
        if ((object)a == null || (object)b == null) {
            return false;
        }
        return a.name == b.name;
    }

    public static bool operator != (AssetBundleManifestEntry a, AssetBundleManifestEntry b) {
        return !(a == b);
    }
};
}
