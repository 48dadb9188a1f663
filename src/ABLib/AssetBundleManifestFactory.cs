/*
 * Fetches a binary asset-bundle manifest through the download service, or opens one from disk, and
 * turns the bytes into an IAssetBundleManifest. Both paths hand a stream to the private Create.
 * That method unwraps gzip when asked, then lets AssetBundleManifest.Deserialize read the result.
 * The download path reports through callback instead of throwing.
 */
using System;
using System.IO;
using BridaFen.DownloadModule;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.GZip;

namespace BridaFen.ABLib
{
    public static class AssetBundleManifestFactory
    {
        public static void Create(IDownloadService downloadService, string baseURL, string platform, string fileName, Checksum checksum, int maxTries, bool compressed, Action<Exception, IAssetBundleManifest> callback)
        {
            // The URL is the three parts joined by slashes, e.g. base "root", platform "pc" and
            // file "manifest.bin" give "root/pc/manifest.bin". No slashes are trimmed, so a
            // trailing slash on baseURL doubles up.
            var url = string.Format("{0}/{1}/{2}", baseURL, platform, fileName);

            IDownloadRequest request = downloadService.CreateRequest(url, checksum, uint.MaxValue, DownloadRequestType.Raw);
            int tries = 0;
            // tries counts only failed attempts. The hook returns true while the attempt failed
            // and fewer than maxTries failures have been seen. With maxTries 3, the first two
            // failures return true and the third returns false; a success always returns false.
            request.CompleteAction = (e, payload) => 
            {
                return (e != null && ++tries < maxTries);
            };
            request.Completed += (e, payload) =>
            {
                try
                {
                    // Download errors go to callback unchanged. A payload that is not raw or fails
                    // to parse is caught below and reported the same way, so callers get an
                    // exception or a manifest, not both.
                    if(e != null)
                    {
                        if(callback != null)
                        {
                            callback(e, null);
                        }
                        return;
                    }

                    var p = payload as IRawPayload;
                    if(p == null)
                    {
                        throw new Exception("Unsupported payload!");
                    }

                    IAssetBundleManifest manifest;

                    using(MemoryStream stream = new MemoryStream(p.Raw))
                    {
                        manifest = Create(stream, compressed);
                    }

                    if(callback != null)
                    {
                        callback(null, manifest);
                    }
                }
                catch(Exception exc)
                {
                    if(callback != null)
                    {
                        callback(exc, null);
                    }
                }
            };

            downloadService.StartRequest(request);
        }

        /// <summary>
        /// Synchronous counterpart for a local file; errors from opening or parsing propagate to
        /// the caller instead of going through a callback.
        /// </summary>
        public static IAssetBundleManifest Create(string filePath, bool compressed)
        {
            using(FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                return Create(stream, compressed);
            }
        }

        /// <summary>
        /// Disposing the BinaryReader also closes the stream it wraps, so the caller's stream is
        /// closed on return. The callers' own using blocks then dispose it again, which Stream
        /// allows.
        /// </summary>
        private static IAssetBundleManifest Create(Stream stream, bool compressed)
        {
            if(compressed)
            {
                using(GZipInputStream gzStream = new GZipInputStream(stream))
                using(BinaryReader reader = new BinaryReader(gzStream))
                {
                    return AssetBundleManifest.Deserialize(reader);
                }
            }
            else
            {
                using(BinaryReader reader = new BinaryReader(stream))
                {
                    return AssetBundleManifest.Deserialize(reader);
                }
            }
        }
    }
}
