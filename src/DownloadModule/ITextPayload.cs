/*
 * Download payload that exposes its downloaded content as text.
 */
namespace BridaFen.DownloadModule {
    public interface ITextPayload : IPayload {
        string Text { get; }
    }
}
