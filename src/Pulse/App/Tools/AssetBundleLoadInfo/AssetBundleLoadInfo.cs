/*
 * Value holder for an asset bundle name, an asset name and a sub-asset name. All three are set
 * once in the constructor and have private setters.
 */
namespace BridaFen.Pulse.App.Tools.AssetBundleLoadInfo
{
    /// <summary>
    /// Asset Bundle Load Info
    /// </summary>
    public class AssetBundleLoadInfo
    {
        public AssetBundleLoadInfo(string assetBundleName, string assetName, string assetSubName)
        {
            AssetBundleName = assetBundleName;
            AssetName = assetName;
            AssetSubName = assetSubName;
        }

        public string AssetBundleName { get; private set; }
        public string AssetName { get; private set; }
        public string AssetSubName { get; private set; }
    }
}
