/*
 * An editor contract that picks asset paths, gives the output directory, and names the bundle for
 * each path.
 */
using System.Collections.Generic;

namespace BridaFen.ABLib.Editor {
    public interface IAssetSelectionStrategy {
        string AssetBundleDirectory { get; }
        IEnumerable<string> GetSelectedAssets();
        string GetAssetBundleName(string path);
    }
}
