/*
 * Holds the marker meaning every stat is boosted, and the numeric game-type codes compared against
 * stored boost records.
 */
namespace BridaFen.Pulse.Domain.ClassBoostModule.Constants
{
    public class ClassBoostConstants
    {
        #region Getters && Setters

        public static string AllStatsBoosted = "all";
        public enum GameType
        {
            PVP = 1,
            PVE = 2
        }

        #endregion

        public ClassBoostConstants()
        {
        }
    }
}
