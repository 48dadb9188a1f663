/*
 * Wraps the deck that DeckBalancePopupController counts by affinity and card class.
 */
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Presentation.Popups.DeckBalance
{
    public class DeckBalancePopupRequestData
    {
        public IGamerDeck gamerDeck;

        public DeckBalancePopupRequestData(IGamerDeck gamerDeck)
        {
            this.gamerDeck = gamerDeck;
        }
    }
}
