/*
 * Resolving takes two steps. The entry repository finds the asset's entry, then the bundle
 * definition repository finds the definition of the bundle the entry names as its actual one. If
 * either step finds nothing, an exception is thrown rather than null returned.
 */
using System;

namespace BridaFen.ABLib.Internal {
	/// <summary>
	/// Resolves an asset to the bundle it is really in through the index, then to that bundle's
	/// definition.
	/// </summary>
	public class AssetDefinitionRepository : IAssetDefinitionRepository {
		public AssetDefinitionRepository (IAssetBundleDefinitionRepository definitionRepository, IAssetEntryRepository entryRepository) {
			DefinitionRepository = definitionRepository;
			EntryRepository = entryRepository;
		}

		public IAssetBundleDefinitionRepository DefinitionRepository { get; private set; }
		public IAssetEntryRepository EntryRepository { get; private set; }

		public AssetDefinition Get (string assetPath) {
			var entry = EntryRepository.Get (assetPath);
			if (entry == null) {
				throw new Exception (string.Format ("Asset {0} not found!", assetPath));
			}
			// A path lookup keeps no asset name, while a bundle and name lookup keeps the name in
			// the definition.
			return Create (entry, null);
		}

		public AssetDefinition Get (string bundleName, string assetName, Type type) {
			var entry = EntryRepository.Get (bundleName, assetName, type);
			if (entry == null) {
				throw new Exception (string.Format ("Asset {0} not found in bundle {1}!", assetName, bundleName));
			}
			return Create (entry, assetName);
		}

		public AssetDefinition Get<T> (string bundleName, string assetName) {
			return Get (bundleName, assetName, typeof(T));
		}

		AssetDefinition Create (AssetEntry entry, string assetName) {
			// The entry's actual bundle is used, not the bundle name the caller gave, so an asset
			// may resolve to a different bundle from the one requested.
			var bundleDefinition = DefinitionRepository.GetDefinition (entry.actualBundleName);
			if (bundleDefinition == null) {
				throw new Exception (string.Format ("Bundle {0} of {1} not found!", entry.actualBundleName, entry.assetPath));
			}
			return new AssetDefinition (bundleDefinition, assetName, entry.assetPath);
		}
	}
}
