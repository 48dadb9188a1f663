/*
 * Carries no data; it has no fields and only a parameterless constructor.
 */
namespace BridaFen.Pulse.Presentation.Popups.RateGame
{
    public class RateGamePopupRequestData
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public RateGamePopupRequestData()
        {
        }
    }
}
