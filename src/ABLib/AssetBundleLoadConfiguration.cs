/*
 * Collects the static settings for asset bundle loading: editor menu paths, switches for simulated
 * and local loading, per-platform folder and manifest names, and the names, locations and
 * compression flags of the manifest, index and embedded cache index files. The platform-dependent
 * properties read Application.platform each time they are accessed and resolve it through
 * GetPlatformFolderForAssetBundles.
 */
using System;
using System.IO;
using UnityEngine;

namespace BridaFen.ABLib {
	[Serializable]
	public class AssetBundleLoadConfiguration {
		public const string kSimulateAssetBundlesMenu = "BridaFen/ABLib/Simulate AssetBundles";

		public const string kUseLocalFilesMenu = "BridaFen/ABLib/Use Local Files";
		[Obsolete ("Use kUseLocalFilesMenu instead")]
		public const string kLocalAssetBundlesMenu = "BridaFen/ABLib/Use Local Files";

		/// <summary>
		/// The getter returns false and the setter discards the assigned value, so assigning true
		/// has no effect. The same holds for UseLocalFiles, which the obsolete LocalAssetBundles
		/// forwards to.
		/// </summary>
		public static bool SimulateAssetBundleInEditor { get { return false; } set { } }

		[Obsolete ("Use UseLocalFiles instead")]
		public static bool LocalAssetBundles { get { return UseLocalFiles; } set { UseLocalFiles = value; } }
		public static bool UseLocalFiles { get { return false; } set { } }

		public static string PlatformFolderForAssetBundles {
			get {
				return GetPlatformFolderForAssetBundles (Application.platform);
			}
		}
		public static string ManifestAssetBundleName {
			get {
				return GetUnityManifestAssetBundleName (Application.platform);
			}
		}

		/// <summary>
		/// Editor platforms map to the same folder as their players, e.g. WindowsEditor gives
		/// "Windows". Any platform not listed yields null, which then also comes out of
		/// PlatformFolderForAssetBundles and ManifestAssetBundleName.
		/// </summary>
		public static string GetPlatformFolderForAssetBundles (RuntimePlatform platform)
		{
			switch (platform) {
			case RuntimePlatform.Android:
				return "Android";
			case RuntimePlatform.IPhonePlayer:
				return "iOS";
			case RuntimePlatform.OSXWebPlayer:
			case RuntimePlatform.WindowsWebPlayer:
				return "WebPlayer";
			case RuntimePlatform.WindowsPlayer:
			case RuntimePlatform.WindowsEditor:
				return "Windows";
			case RuntimePlatform.OSXPlayer:
			case RuntimePlatform.OSXEditor:
				return "OSX";
			default:
				return null;
			}
		}
		/// <summary>
		/// The manifest bundle is named after the platform folder, so Android gives "Android".
		/// </summary>
		public static string GetUnityManifestAssetBundleName (RuntimePlatform platform)
		{
			return GetPlatformFolderForAssetBundles (platform);
		}
		public static string ManifestFileName {
			get {
				return "Manifest.bytes";
			}
		}
		public static bool ManifetFileCompressed {
			get {
				return true;
			}
		}
		public static string IndexFileName {
			get {
				return "AssetBundle.index";
			}
		}
		public static bool IndexFileCompressed {
			get {
				return true;
			}
		}
		public static string EmbeddedAssetBundleCacheBaseDirectory {
			get {
				return Path.Combine (Application.streamingAssetsPath, "AssetBundles");
			}
		}
		public static string EmbeddedAssetBundleCacheIndexFileName {
			get {
				return "Cache.index";
			}
		}
		public static string EmbeddedAssetBundleCacheIndexFilePath {
			get {
				return Path.Combine (EmbeddedAssetBundleCacheBaseDirectory, EmbeddedAssetBundleCacheIndexFileName);
			}
		}
		public static bool IsEmbeddedAssetBundleCacheIndexFileCompressed {
			get {
				return true;
			}
		}
	}
}
