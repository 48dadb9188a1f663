/*
 * Describes a set of built asset bundles: their names, each bundle's direct dependencies only, its
 * checksum, and its size as an unsigned integer.
 */
using System.Collections.Generic;
using BridaFen.DownloadModule;

namespace BridaFen.ABLib {
    public interface IAssetBundleManifest {
        IEnumerable<string> GetAllAssetBundles();
        IEnumerable<string> GetDirectDependencies(string assetBundleName);
        Checksum GetAssetBundleChecksum(string assetBundleName);
        uint GetAssetBundleSize(string assetBundleName);
    }
}
