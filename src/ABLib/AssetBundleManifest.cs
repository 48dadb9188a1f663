/*
 * Holds a name-keyed table of bundle entries, each with its dependency names, checksum and size,
 * and answers IAssetBundleManifest lookups from it. The constructor checks that every dependency
 * names a known entry. Serialize and Deserialize share one layout: schema version, entry count,
 * then each entry. Reading rebuilds the manifest through the constructor, so the dependency check
 * runs again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BridaFen.DownloadModule;
using ICSharpCode.SharpZipLib.GZip;

namespace BridaFen.ABLib {
	public class AssetBundleManifest : IAssetBundleManifest {
		public const uint SCHEMA_VERSION = 1;

		Dictionary<string, Internal.AssetBundleManifestEntry> _entries;

		public AssetBundleManifest (IEnumerable<Internal.AssetBundleManifestEntry> entries) {
			// Names are matched ignoring case, so "UI" and "ui" are one key and such a pair makes
			// ToDictionary throw. A null sequence gives an empty manifest.
			var entryDictionary = (entries ?? new Internal.AssetBundleManifestEntry[0]).ToDictionary (e => e.name, e => e, StringComparer.OrdinalIgnoreCase);
			foreach (var entry in entryDictionary.Values) {
				foreach (var dependencyName in entry.DependencyNames) {
					if (!entryDictionary.ContainsKey (dependencyName)) {
						throw new Exception (string.Format ("Dependency {0} of {1} not found!", dependencyName, entry.name));
					}
				}
			}
			_entries = entryDictionary;
		}

		public void Serialize (BinaryWriter writer) {
			writer.Write (SCHEMA_VERSION);
			writer.Write (_entries.Values.Count ());
			foreach (var entry in _entries.Values) {
				entry.Serialize (writer);
			}
		}
		public static AssetBundleManifest Deserialize (BinaryReader reader) {
			var schemaVersion = reader.ReadUInt32 ();
			// Only version 1 is accepted; any other value stops reading before any entry is
			// parsed.
			if (schemaVersion != SCHEMA_VERSION) {
				throw new Exception (string.Format ("Incompatible schema version: {0}", schemaVersion));
			}
			var entryCount = reader.ReadInt32 ();
			Internal.AssetBundleManifestEntry[] entries = new Internal.AssetBundleManifestEntry[entryCount];
			for (int i = 0; i < entries.Length; ++i) {
				entries[i] = Internal.AssetBundleManifestEntry.Deserialize (reader);
			}
			return new AssetBundleManifest (entries);
		}

		#region IAssetBundleManifest Members
		public IEnumerable<string> GetAllAssetBundles () {
			return _entries.Keys;
		}
		/// <summary>
		/// An unknown name throws KeyNotFoundException from the dictionary indexer, here and in the
		/// two lookups below.
		/// </summary>
		public IEnumerable<string> GetDirectDependencies (string assetBundleName) {
			return _entries[assetBundleName].DependencyNames;
		}
		public Checksum GetAssetBundleChecksum (string assetBundleName) {
			return (Checksum)_entries[assetBundleName].crc;
		}
	    public uint GetAssetBundleSize(string assetBundleName)
	    {
	        return _entries[assetBundleName].size;
	    }
        #endregion
	}
}
