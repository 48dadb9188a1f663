/*
 * Classifies numeric server error codes: the three named PvP codes form one group, three bare
 * literals form the guild war group, and any other code matches neither check.
 */
namespace BridaFen.Pulse.Domain.PvpModule.Constants
{
    public static class PvpErrors
    {
        public const int PvpStateError = 1023001;
        public const int PvpSeasonExpired = 1023002;
        public const int PvpSeasonNotEntried = 1023003;

        public static bool IsPvpError( int errorCode )
        {
            return errorCode == PvpStateError || errorCode == PvpSeasonExpired || errorCode == PvpSeasonNotEntried;
        }

        public static bool IsGuildWarError( int errorCode )
        {
            return errorCode == 1050002 ||
                   errorCode == 1050003 ||
                   errorCode == 1013001;
        }
    }
}
