/*
 * Names two download modes with implicit values, Min being 0 and therefore the default.
 */
namespace BridaFen.Pulse.Domain.InitialDownload.Enums {
    public enum InitialDownloadType {
        Min,
        Full
    }
}
