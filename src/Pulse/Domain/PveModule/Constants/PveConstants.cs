/*
 * Holds a shared PvE timing value: a mulligan timeout in seconds.
 */
namespace BridaFen.Pulse.Domain.PveModule.Constants
{
    public class PveConstants
    {
        public static float TIMEOUT_MULLIGAN_SECONDS = 3.0f;

        public PveConstants ()
        {
        }
    }
}
