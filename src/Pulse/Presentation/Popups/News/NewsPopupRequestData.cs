/*
 * Wraps a nested Parameters object carrying the player's IGamerNews. The news reference is fixed
 * at construction, but the outer parameters field is public and can be replaced afterward.
 */
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Presentation.Popups.News
{

    public class NewsPopupRequestData
    {
        public Parameters parameters;
        #region Constructors

        public NewsPopupRequestData(Parameters parameters)
        {
            this.parameters = parameters;
        }

        #endregion

        public class Parameters
        {
            public Parameters(IGamerNews gamerNews)
            {
                this.GamerNews = gamerNews;
            }

            #region External Properties

            public IGamerNews GamerNews { get; private set; }

            #endregion
        }
    }
}
