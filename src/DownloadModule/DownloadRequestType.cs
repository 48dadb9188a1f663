/*
 * Download payload kinds. Undefined is declared first, so it is the enum's default value.
 */
namespace BridaFen.DownloadModule {
    public enum DownloadRequestType {
        Undefined,
        Raw,
        Text,
        Texture,
        AssetBundle
    }
}
