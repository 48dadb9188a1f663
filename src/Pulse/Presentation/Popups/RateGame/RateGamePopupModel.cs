/*
 * Binds BasePopupModel to RateGamePopupRequestData and adds no members of its own.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Presentation.Popups.RateGame
{
    public class RateGamePopupModel : BasePopupModel<RateGamePopupRequestData>
    {
    }
}
