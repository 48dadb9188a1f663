/*
 * Adapts Unity's built-in asset bundle manifest to IAssetBundleManifest by forwarding bundle names
 * and direct dependencies to it.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.DownloadModule;
using UnityEngine;

namespace BridaFen.ABLib.Internal {
	public class UnityAssetBundleManifest: IAssetBundleManifest {
		readonly UnityEngine.AssetBundleManifest _manifest;

		public UnityAssetBundleManifest (UnityEngine.AssetBundleManifest manifest) {
			_manifest = manifest;
		}

		#region IAssetBundleManifest Members
		public IEnumerable<string> GetAllAssetBundles () {
			return _manifest.GetAllAssetBundles ();
		}
		public IEnumerable<string> GetDirectDependencies (string assetBundleName) {
			return _manifest.GetDirectDependencies (assetBundleName);
		}
		public Checksum GetAssetBundleChecksum (string assetBundleName) {
			// Unity reports each bundle's hash as a Hash128, which this explicit cast turns into
			// the library's Checksum type.
			return (Checksum)_manifest.GetAssetBundleHash (assetBundleName);
		}
	    public uint GetAssetBundleSize(string assetBundleName)
	    {
	        return 1;
	    }
	    #endregion
	}
}
