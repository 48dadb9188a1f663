/*
 * Wraps a nested Parameters object carrying one IPvpSeasonResult, set only in the Parameters
 * constructor. The outer parameters field is public, so it can be swapped after the request is
 * built.
 */
using BridaFen.Pulse.Domain.PvpModule;

namespace BridaFen.Pulse.Presentation.Popups.Pvp
{
    public class PvpSeasonResultPopupRequestData
    {
        public Parameters parameters;
        #region Constructors

        public PvpSeasonResultPopupRequestData(Parameters parameters)
        {
            this.parameters = parameters;
        }

        #endregion

        public class Parameters
        {
            public Parameters(IPvpSeasonResult pvpSeasonResult)
            {
                PvpSeasonResult = pvpSeasonResult;
            }

            #region External Properties

            public IPvpSeasonResult PvpSeasonResult { get; private set; }

            #endregion
        }
    }
}
