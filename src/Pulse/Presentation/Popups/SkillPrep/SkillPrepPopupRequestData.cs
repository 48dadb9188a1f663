/*
 * Carries the deck and two display flags for the skill preparation popup. All three are public
 * fields, set by the constructor and open to later changes.
 */
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Presentation.Popups.SkillPrep
{
    public class SkillPrepPopupRequestData
    {
        public IGamerDeck gamerDeck;
        public bool shouldShowFooter;
        public bool shouldShowHeader;

        public SkillPrepPopupRequestData(IGamerDeck gamerDeck, bool shouldShowFooter, bool shouldShowHeader)
        {
            this.gamerDeck = gamerDeck;
            this.shouldShowFooter = shouldShowFooter;
            this.shouldShowHeader = shouldShowHeader;
        }
    }
}
