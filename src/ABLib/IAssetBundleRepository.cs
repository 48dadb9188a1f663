/*
 * Hands out bundle references by definition at a priority, Medium by default. It raises events
 * when bundles are added and returned, and can be cleared.
 */
using System;

namespace BridaFen.ABLib {
	public interface IAssetBundleRepository {
		event Action<AssetBundleDefinition> AssetBundleAdded;
		event Action<AssetBundleDefinition> AssetBundleReturned;
		IAssetBundleReference Get(AssetBundleDefinition definition, AssetBundlePriorityType priority = AssetBundlePriorityType.Medium);
		void Clear();
	}
}
