/*
 * Holds a single static flag, LOG_AVAILABLE, which starts false.
 */
namespace BridaFen.Pulse.App.LoadingModule
{
    public static class LoadingConstants
    {
        public static bool LOG_AVAILABLE;
    }
}
