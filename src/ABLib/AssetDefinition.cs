/*
 * Immutable value describing one asset: the bundle that holds it, its name and its path. Equality
 * and hashing treat two definitions as the same when all three fields match. That lets instances
 * be compared with == or used as dictionary keys.
 */
using System;

namespace BridaFen.ABLib
{
    public class AssetDefinition
    {
        public readonly AssetBundleDefinition bundleDefinition;
        public readonly string assetName;
        public readonly string assetPath;

        public AssetDefinition(AssetBundleDefinition bundleDefinition, string assetName, string assetPath)
        {
            this.bundleDefinition = bundleDefinition;
            this.assetName = assetName;
            this.assetPath = assetPath;
        }

        public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }

            var other = obj as AssetDefinition;

            // Casting to object makes this a reference null check rather than a call into the
            // overloaded == below.
            if((object)other == null)
            {
                return false;
            }

            return bundleDefinition == other.bundleDefinition && assetName == other.assetName && assetPath == other.assetPath;
        }

        public bool Equals(AssetDefinition definition)
        {
            if((object)definition == null)
            {
                return false;
            }

            return bundleDefinition == definition.bundleDefinition && assetName == definition.assetName && assetPath == definition.assetPath;
        }

        public override int GetHashCode()
        {
            // All three fields must be non-null here, or hashing throws NullReferenceException.
            // Equal definitions give equal hashes because the same three fields drive both.
            return bundleDefinition.GetHashCode() ^ assetName.GetHashCode() ^ assetPath.GetHashCode();
        }

        public override string ToString()
        {
            // assetPath is left out, so two unequal definitions can print the same text.
            return string.Format("{0} {1}", assetName, bundleDefinition);
        }

        public static bool operator ==(AssetDefinition a, AssetDefinition b)
        {
            // Covers the same-instance and both-null cases before any field is read.
            if(System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            if((object)a == null || (object)b == null)
            {
                return false;
            }

            return a.bundleDefinition == b.bundleDefinition && a.assetName == b.assetName && a.assetPath == b.assetPath;
        }

        public static bool operator !=(AssetDefinition a, AssetDefinition b)
        {
            return !(a == b);
        }
    }
}
