/*
 * Builds a case-insensitive table of bundle definitions from one manifest, keyed by normalized
 * bundle name. Dependencies are then linked to definition objects from the same table. Any name
 * this table lacks, for lookups and for the list of names, is passed on to the repository given in
 * Setup.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaFen.ABLib.Internal {
	/// <summary>
	/// The bundles of one platform's manifest, with their dependencies resolved to definitions.
	/// Names it does not know are asked of the next repository in the chain.
	/// </summary>
	public class AssetBundleDefinitionRepository : IAssetBundleDefinitionRepository {
		readonly Dictionary<string, AssetBundleDefinition> _definitions = new Dictionary<string, AssetBundleDefinition>(StringComparer.OrdinalIgnoreCase);
		IAssetBundleDefinitionRepository _next;

		public AssetBundleDefinitionRepository (IAssetBundleManifest manifest, string platform) {
			foreach (var name in manifest.GetAllAssetBundles ()) {
				// The download path is the bundle name, prefixed with the platform as a folder
				// when one is given; for example, platform "ios" and bundle "ui" give "ios/ui".
				var url = string.IsNullOrEmpty (platform) ? name : platform + "/" + name;
				_definitions[AssetEntry.NormalizeAssetBundleName (name)] = new AssetBundleDefinition (name, url, manifest.GetAssetBundleChecksum (name), manifest.GetAssetBundleSize (name));
			}
			// A second pass is needed because every definition must already be in the table before
			// dependencies can be linked to it. A dependency that this manifest does not list
			// makes the dictionary indexer throw.
			foreach (var definition in _definitions.Values) {
				definition.dependencies.AddRange (manifest.GetDirectDependencies (definition.name).Select (d => _definitions[AssetEntry.NormalizeAssetBundleName (d)]));
			}
		}

		/// <summary>
		/// Only the next repository is kept, and it is where GetAllNames and GetDefinition fall
		/// through to.
		/// </summary>
		public void Setup (IAssetBundleDefinitionRepository head, IAssetBundleDefinitionRepository next) {
			_next = next;
		}

		public IEnumerable<string> GetAllNames () {
			var names = _definitions.Values.Select (d => d.name);
			// The union drops names that differ only in case, and names listed later in the chain
			// repeat no name already given here.
			return _next == null ? names : names.Union (_next.GetAllNames (), StringComparer.OrdinalIgnoreCase);
		}

		public AssetBundleDefinition GetDefinition (string name) {
			AssetBundleDefinition definition;
			if (_definitions.TryGetValue (AssetEntry.NormalizeAssetBundleName (name), out definition)) {
				return definition;
			}
			// The end of the chain returns null for an unknown name rather than throwing.
			return _next != null ? _next.GetDefinition (name) : null;
		}
	}
}
