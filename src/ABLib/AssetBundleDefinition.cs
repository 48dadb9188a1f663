using System.Collections.Generic;
using BridaFen.DownloadModule;

namespace BridaFen.ABLib {
	/// <summary>
	/// One bundle as the manifest describes it: where it is, what it must match and what it needs.
	/// </summary>
	public class AssetBundleDefinition {
		public readonly string name;
		public readonly string url;
		public readonly Checksum checksum;
		public readonly uint size;
		public readonly List<AssetBundleDefinition> dependencies = new List<AssetBundleDefinition>();

		public AssetBundleDefinition (string name, string url, Checksum checksum, uint size) {
			this.name = name;
			this.url = url;
			this.checksum = checksum;
			this.size = size;
		}

		public override string ToString () {
			return name;
		}
	}
}
