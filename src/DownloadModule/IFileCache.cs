
/*
 * Named cache that checks whether a URL's version with a given checksum is stored and returns the
 * cached URL for a file.
 */
namespace BridaFen.DownloadModule {
    public interface IFileCache {
        string Name { get; }
        bool IsSupportingLoadFromCacheOrDownload { get; }

        bool IsVersionCached(string url, Checksum checksum);
        string GetCachedURL(string fileName, Checksum checksum);
    }
}
