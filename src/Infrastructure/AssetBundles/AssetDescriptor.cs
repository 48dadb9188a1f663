/*
 * Value type naming an asset by bundle, asset and optional sub-asset name, used to address
 * AssetBundleManager calls. Equality and hashing look only at bundle and asset names, so
 * descriptors that differ only in sub-asset compare equal.
 */
namespace BridaFen.Infrastructure.AssetBundles
{
	public struct AssetDescriptor
	{
		public readonly string bundleName;
		public readonly string assetName;
		public readonly string subAssetName;


        public AssetDescriptor(string bundleName, string assetName, string subAssetName)
		{
			this.bundleName = bundleName;
			this.assetName = assetName;
			this.subAssetName = subAssetName;
		}

		public override bool Equals (object obj)
		{
			if (obj == null)
				return false;

			if (!(obj is AssetDescriptor))
				return false;

			AssetDescriptor a = (AssetDescriptor) obj;
			if (a == null)
				return false;

			return assetName == a.assetName && bundleName == a.bundleName;
		}

		public bool Equals(AssetDescriptor definition)
		{
			if (definition == null) return false;

			return assetName == definition.assetName && bundleName == definition.bundleName;
		}

		public override int GetHashCode ()
		{
			// Both names must be non-null. A default descriptor has null names and throws here.
			return bundleName.GetHashCode() ^ assetName.GetHashCode();
		}

		public override string ToString ()
		{
			// Example: asset "icon" in bundle "ui" with sub-asset "big" gives "icon [ui]:big".
			return string.Format ("{0} [{1}]:{2}", assetName, bundleName, subAssetName);
		}

		public static bool operator == (AssetDescriptor a, AssetDescriptor b)
		{
			if (ReferenceEquals(a, b)) return true;

			if (a == null || b == null) return false;

			return a.assetName == b.assetName && a.bundleName == b.bundleName;
		}

		public static bool operator != (AssetDescriptor a, AssetDescriptor b)
		{
			return !(a == b);
		}
	}
}
