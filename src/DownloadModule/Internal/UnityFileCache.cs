using System.IO;
using UnityEngine;

namespace BridaFen.DownloadModule.Internal {
	/// <summary>
	/// The files the engine keeps on the device, one per file name and checksum, under the
	/// persistent-data folder.
	/// </summary>
	public class UnityFileCache : IFileCache, IFileCacheIndex {
		readonly string _root = Path.Combine (Application.persistentDataPath, "UnityCache");

		public string Name {
			get { return "Unity"; }
		}

		public bool IsSupportingLoadFromCacheOrDownload {
			get { return true; }
		}

		public bool IsVersionCached (string url, Checksum checksum) {
			return Contains (url, checksum);
		}

		public bool Contains (string fileName, Checksum checksum) {
			return !checksum.Equals (default(Checksum)) && File.Exists (GetPath (fileName, checksum));
		}

		public string GetCachedURL (string fileName, Checksum checksum) {
			return "file://" + Path.GetFullPath (GetPath (fileName, checksum));
		}

		string GetPath (string fileName, Checksum checksum) {
			var name = Path.GetFileName (fileName.Split ('?')[0]);
			return Path.Combine (_root, name, checksum.ToString ());
		}
	}
}
