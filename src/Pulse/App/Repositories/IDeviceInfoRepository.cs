/*
 * Declares device info logging, either all at once or by area: application, display, system and
 * quality.
 */
namespace BridaFen.Pulse.App.Repositories
{
    public interface IDeviceInfoRepository
    {
        void LogAllInfo();
        void LogApplicationInfo();
        void LogDisplayInfo();
        void LogSystemInfo();
        void LogQualityInfo();
    }
}
