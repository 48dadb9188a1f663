/*
 * A popup model bound to DeckBalancePopupRequestData, adding nothing to BasePopupModel.
 */
using BridaFen.Pulse.Presentation.Popups;

namespace BridaFen.Pulse.Presentation.Popups.DeckBalance
{
    public class DeckBalancePopupModel : BasePopupModel<DeckBalancePopupRequestData>
    {
    }
}
