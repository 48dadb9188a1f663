/*
 * Deserialize reads, in order, the schema version, an entry count, that many entries, and then the
 * index built over those entries. The constructor groups every entry by its expected bundle name
 * into one index per bundle. Bundle-and-name lookups use these per-bundle indexes; path lookups
 * use the whole index. The order of reads must match the writer exactly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BridaFen.ABLib.Internal {
	/// <summary>
	/// Every asset of the index with the bundle it is in. The file holds the schema version, the
	/// entries and the index of all of them by asset key.
	/// </summary>
	public class AssetEntryRepository : IAssetEntryRepository {
		/// <summary>
		/// Files written with any other version are rejected when read.
		/// </summary>
		public const uint SCHEMA_VERSION = 1;

		readonly AssetEntryIndex _index;
		/// <summary>
		/// Keys are the expected bundle names as stored. Lookups normalize the requested bundle
		/// name before matching against them.
		/// </summary>
		readonly Dictionary<string, AssetEntryIndex> _bundleIndexes = new Dictionary<string, AssetEntryIndex>();

		AssetEntryRepository (AssetEntryIndex index) {
			_index = index;
			foreach (var entry in index.Entries) {
				AssetEntryIndex bundleIndex;
				if (!_bundleIndexes.TryGetValue (entry.expectedBundleName, out bundleIndex)) {
					bundleIndex = new AssetEntryIndex ();
					_bundleIndexes[entry.expectedBundleName] = bundleIndex;
				}
				bundleIndex.Add (entry);
			}
		}

		public static AssetEntryRepository Deserialize (BinaryReader reader) {
			var schemaVersion = reader.ReadUInt32 ();
			// A version mismatch throws before anything else is read, rather than misreading the
			// rest of the stream.
			if (schemaVersion != SCHEMA_VERSION) {
				throw new Exception (string.Format ("Incompatible schema version: {0}", schemaVersion));
			}
			var count = reader.ReadInt32 ();
			// Entries are keyed by their position, 0 to count minus 1, so the index read next can
			// refer to them by that number.
			var map = new Dictionary<int, AssetEntry>(count);
			for (int i = 0; i < count; ++i) {
				map[i] = AssetEntry.Deserialize (reader);
			}
			return new AssetEntryRepository (AssetEntryIndex.Deserialize (map, reader));
		}

		public IEnumerable<AssetEntry> Entries {
			get { return _index.Entries; }
		}

		public AssetEntry Get (string assetPath) {
			return _index.Get (assetPath, string.Empty);
		}

		public AssetEntry Get<T> (string bundleName, string assetName) {
			return Get (bundleName, assetName, typeof(T));
		}

		public AssetEntry Get (string bundleName, string assetName, Type assetType) {
			AssetEntryIndex bundleIndex;
			if (!_bundleIndexes.TryGetValue (AssetEntry.NormalizeAssetBundleName (bundleName), out bundleIndex)) {
				// An unknown bundle gives null here, and AssetDefinitionRepository turns that into
				// an exception.
				return null;
			}
			return bundleIndex.Get (assetName, assetType);
		}
	}
}
