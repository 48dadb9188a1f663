/*
 * Builds a new AssetBundleLoadInfo from AssetBundleName and AssetName on every access, passing
 * null as its third argument.
 */
using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class PvpEmotion : IPvpEmotion {
		public AssetBundleLoadInfo AssetBundleLoadInfo
		{
			get { return new AssetBundleLoadInfo(AssetBundleName, AssetName, null); }
		}
	}
}
