/*
 * Describes one asset by the bundle it is expected in, the bundle it actually sits in, its path
 * and its type name. All four are normalized on construction, so entries compare equal regardless
 * of case, slash direction, or spaces and slashes at either end. A lookup key is derived from the
 * normalized path by dropping the extension and reversing the characters. The key is not written
 * out; it is recomputed when Deserialize rebuilds the entry through the private constructor.
 * Equality, hashing and the == operator compare the four normalized strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using System.IO;
using BridaFen.DownloadModule;
using ICSharpCode.SharpZipLib.GZip;

namespace BridaFen.ABLib {
	public class AssetEntry : IEquatable<AssetEntry> {
		public readonly string expectedBundleName;
		public readonly string actualBundleName;
		public readonly string assetPath;
		public readonly string assetType;
		public readonly string assetKey;

		/// <summary>
		/// The type is stored by its FullName, so assetType must not be null. None of the string
		/// arguments may be null either, since normalization reads them directly.
		/// </summary>
		public AssetEntry (string expectedBundleName, string actualBundleName, string assetPath, Type assetType):this (expectedBundleName, actualBundleName, assetPath, assetType.FullName) {
		}
		AssetEntry (string expectedBundleName, string actualBundleName, string assetPath, string assetType) {
			this.expectedBundleName = NormalizeAssetBundleName (expectedBundleName);
			this.actualBundleName = NormalizeAssetBundleName (actualBundleName);
			this.assetPath = NormalizeAssetPath (assetPath);
			this.assetType = NormalizeAssetType (assetType);
			this.assetKey = ConvertNormalizedAssetPathToIndexKey (this.assetPath);
		}

		static readonly char[] ASSET_TRIM_CHARS = {
			' ', '/', '\\'
		};
		static readonly Dictionary<char, char> ASSET_PATH_CHAR_REPLACEMENTS = new Dictionary<char, char> {
			{ '\\', '/' },
		};
		static readonly Dictionary<char, char> ASSET_BUNDLE_CHAR_REPLACEMENTS = new Dictionary<char, char> {
			{ '\\', '~' },
			{ '/', '~' },
			{ '.', '~' },
			{ ' ', '_' },
		};
		static readonly Dictionary<char, char> ASSET_TYPE_CHAR_REPLACEMENTS = new Dictionary<char, char> {
			{ '#', '_' },
		};
		/// <summary>
		/// Characters found in the replacement table are swapped as given and all others are
		/// lowercased, so replacements are never lowercased. With the path table, ' Assets\Tex.PNG
		/// ' trims to 'Assets\Tex.PNG' and becomes 'assets/tex.png'.
		/// </summary>
		static string NormalizeAssetString (string asset, Dictionary<char, char> replacements = null) {
			// NOTE: Trim() should always run before converting '/' -> '\\', and '.' -> '_', etc.
			asset = asset.Trim (ASSET_TRIM_CHARS);
			var sb = new StringBuilder (asset.Length);
			for (int i = 0; i < asset.Length; ++i) {
				sb.Append (NormalizeAssetCharacter (asset[i], replacements));
			}
			return sb.ToString ();
		}
		static char NormalizeAssetCharacter (char ch, Dictionary<char, char> replacements = null) {
			if (replacements != null && replacements.ContainsKey (ch)) {
				return replacements[ch];
			}
			return Char.ToLowerInvariant (ch);
		}
		public static string NormalizeAssetPath (string assetPath) {
			return NormalizeAssetString (assetPath, ASSET_PATH_CHAR_REPLACEMENTS);
		}
		/// <summary>
		/// The extension is cut off before trimming and replacement, so the dot is searched for in
		/// the raw name. For example, 'UI/Main Menu.unity3d' becomes 'UI/Main Menu' and then
		/// 'ui~main_menu'. A trailing slash ends the extension search at once, so 'a.b/' keeps its
		/// dot and becomes 'a~b'.
		/// </summary>
		public static string NormalizeAssetBundleName (string assetBundleName) {
			int extensionIndex = GetExtensionIndex (assetBundleName);
			if (extensionIndex >= 0) {
				assetBundleName = assetBundleName.Substring (0, extensionIndex);
			}
			return NormalizeAssetString (assetBundleName, ASSET_BUNDLE_CHAR_REPLACEMENTS);
		}
		public static string NormalizeAssetType (string assetType) {
			return NormalizeAssetString (assetType, ASSET_TYPE_CHAR_REPLACEMENTS);
		}
		public static string ConvertAssetPathToIndexKey (string assetPath) {
			return ConvertNormalizedAssetPathToIndexKey (NormalizeAssetPath (assetPath));
		}
		/// <summary>
		/// Takes the characters before the extension in reverse order, so 'assets/ui/icon.png'
		/// gives 'noci/iu/stessa'. A path without an extension is reversed whole.
		/// </summary>
		public static string ConvertNormalizedAssetPathToIndexKey (string normalizedAssetPath) {
			int extensionIndex = GetExtensionIndex (normalizedAssetPath);
			int desiredLength = extensionIndex < 0 ? normalizedAssetPath.Length : extensionIndex;
			var sb = new StringBuilder (desiredLength);
			for (int i = desiredLength - 1; i >= 0; --i) {
				sb.Append (normalizedAssetPath[i]);
			}
			return sb.ToString ();
		}
		/// <summary>
		/// Scans from the end for the last dot in the final path segment. A dot only in a directory
		/// name, as in 'dir.v2/file', yields -1.
		/// </summary>
		static int GetExtensionIndex (string path) {
			for (int i = path.Length - 1; i >= 0; --i) {
				char ch = path[i];
				if (ch == '.') {
					return i;
				} else if (ch == '/' || ch == '\\') {
					// NOTE: If no extensions are there, return right away.
					return -1;
				}
			}
			return -1;
		}
		/// <summary>
		/// The lookup key is not written; reading the four strings back in this order recomputes
		/// it.
		/// </summary>
		public void Serialize (BinaryWriter writer) {
			writer.Write (expectedBundleName);
			writer.Write (actualBundleName);
			writer.Write (assetPath);
			writer.Write (assetType);
		}
		public static AssetEntry Deserialize (BinaryReader reader) {
			string expectedBundleName = reader.ReadString ();
			string actualBundleName = reader.ReadString ();
			string assetPath = reader.ReadString ();
			string assetType = reader.ReadString ();
			return new AssetEntry (expectedBundleName, actualBundleName, assetPath, assetType);
		}
		#region Overrides and operators: ToString, Object.GetHashCode, Object.Equals, IEquatable<AssetEntry>.Equals, ==, !=
		public override string ToString () {
			return string.Join (":", new[] {
				expectedBundleName, actualBundleName, assetPath, assetType
			});
		}
		public override bool Equals (object obj) {
			if (obj == null) {
				return false;
			}
			var entry = obj as AssetEntry;
			if (entry == null) {
				return false;
			}
			return expectedBundleName == entry.expectedBundleName && actualBundleName == entry.actualBundleName && assetPath == entry.assetPath && assetType == entry.assetType;
		}
		public bool Equals (AssetEntry entry) {
			if (entry == null) {
				return false;
			}
			return expectedBundleName == entry.expectedBundleName && actualBundleName == entry.actualBundleName && assetPath == entry.assetPath && assetType == entry.assetType;
		}
		public override int GetHashCode () {
			return expectedBundleName.GetHashCode () ^ actualBundleName.GetHashCode () ^ assetPath.GetHashCode () ^ assetType.GetHashCode ();
		}
		public static bool operator == (AssetEntry a, AssetEntry b) {
			if (object.ReferenceEquals (a, b)) {
				return true;
			}
			if (((object)a == null) || ((object)b == null)) {
				return false;
			}
			return a.expectedBundleName == b.expectedBundleName && a.actualBundleName == b.actualBundleName && a.assetPath == b.assetPath && a.assetType == b.assetType;
		}
		public static bool operator != (AssetEntry a, AssetEntry b) {
			return !(a == b);
		}
		#endregion
	}
}
