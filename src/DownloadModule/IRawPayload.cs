/*
 * Download payload that exposes its content as raw bytes.
 */
namespace BridaFen.DownloadModule {
    public interface IRawPayload : IPayload {
        byte[] Raw { get; }
    }
}
