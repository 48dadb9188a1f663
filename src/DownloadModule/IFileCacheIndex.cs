/*
 * Index lookup that reports whether a given file name and checksum pair is present.
 */
namespace BridaFen.DownloadModule {
    public interface IFileCacheIndex {
        bool Contains(string fileName, Checksum checksum);
    }
}
