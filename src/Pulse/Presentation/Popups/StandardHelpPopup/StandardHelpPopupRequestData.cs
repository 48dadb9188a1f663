/*
 * Carries the help contents to show and a flag for whether clicking the link closes the popup.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Presentation.Popups.StandardHelpPopup
{
    public class StandardHelpPopupRequestData
    {
        public IHelpContents helpContents;
        public bool closeOnLinkClicked;

        public StandardHelpPopupRequestData( IHelpContents helpContents, bool closeOnLinkClicked)
        {
            this.helpContents = helpContents;
            this.closeOnLinkClicked = closeOnLinkClicked;
        }
    }
}
