/*
 * Opens GuildInfoPopup for guildId and calls back when the popup reports a successful join.
 */
using BridaFen.MVP.Popups.Messages;

namespace BridaFen.Pulse.App.Controllers.Common.PopupButtons
{
    public class GuildInfoPopupButton : BasePopupButton
    {
        public delegate void GuildJoinedDelegate();
        public long guildId { get; set; }

        private GuildJoinedDelegate OnGuildJoined = delegate {};

        protected override string popupName
        {
            get
            {
                return "GuildInfoPopup";
            }
        }

        /// <summary>
        /// Replaces every earlier subscriber with this one callback, so repeated calls never stack
        /// handlers.
        /// </summary>
        public void ResetOnGuildJoined(GuildJoinedDelegate callback)
        {
            OnGuildJoined = delegate {};
            OnGuildJoined += callback;
        }

        protected override PopupRequestModel popupRequestModel
        {
            get
            {
                // No closed callback is passed, so OnPopupClosed is not raised through this
                // request.
                return _popupRequestService.GetGuildInfoPopup(popupName, guildId, HandleJoinSuccess);
            }
        }

        private void HandleJoinSuccess()
        {
            if (OnGuildJoined != null)
                OnGuildJoined();
        }
    }
}
