/*
 * Builds an asset entry repository from a stream or a file, optionally gzip-compressed, or from a
 * download whose raw payload is parsed the same way. The download variant reports through a single
 * callback that receives either an error or the parsed repository.
 */
using System;
using System.IO;
using BridaFen.DownloadModule;
using ICSharpCode.SharpZipLib.GZip;

namespace BridaFen.ABLib {
	public static class AssetEntryRepositoryFactory {
		#region Using local files
		public static IAssetEntryRepository Create (Stream stream, bool compressed) {
			if (compressed) {
				using (var gzip = new GZipInputStream (stream)) {
					using (var reader = new BinaryReader (gzip)) {
						return Internal.AssetEntryRepository.Deserialize (reader);
					}
				}
			} else {
				// Disposing the BinaryReader also closes the caller's stream.
				using (var reader = new BinaryReader (stream)) {
					return Internal.AssetEntryRepository.Deserialize (reader);
				}
			}
		}
		public static IAssetEntryRepository Create (string filePath, bool compressed) {
			using (var stream = new FileStream (filePath, FileMode.Open, FileAccess.Read)) {
				return Create (stream, compressed);
			}
		}
		#endregion
		#region Using SDK's download service
		public static void Create (IDownloadService downloadService, string baseURL, string fileName, Checksum checksum, int maxTries, bool compressed, Action<Exception, IAssetEntryRepository> callback) {
			string url = string.Format ("{0}/{1}", baseURL, fileName);
			var request = downloadService.CreateRequest (url, checksum, uint.MaxValue, DownloadRequestType.Undefined);
			int tries = 0;
			// On each error this returns true until the error count reaches maxTries, and on
			// success it returns false. With maxTries 3, the first two errors return true and the
			// third returns false.
			request.CompleteAction = (@e, payload) => {
				if (e != null) {
					return ++tries < maxTries;
				}
				return false;
			};
			request.Completed += (e, payload) => {
				if (e != null) {
					if (callback != null) {
						callback (e, null);
					}
					return;
				}
				var rawPayload = payload as IRawPayload;
				if (rawPayload == null) {
					if (callback != null) {
						callback (new Exception ("Invalid payload!"), null);
					}
					return;
				}
				Exception e2 = null;
				IAssetEntryRepository repo = null;
				try {
					using (var memoryStream = new MemoryStream (rawPayload.Raw)) {
						repo = Create (memoryStream, compressed);
					}
				} catch (Exception ex2) {
					e2 = new Exception ("Unable to parse payload!", ex2);
				}
				// The callback runs outside the try block, so exceptions it throws are not
				// reported as parse failures.
				if (callback != null) {
					callback (e2, repo);
				}
			};
			downloadService.StartRequest (request, null);
		}
		#endregion
	}
}
