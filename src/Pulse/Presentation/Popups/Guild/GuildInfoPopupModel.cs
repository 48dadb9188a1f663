/*
 * A popup model bound to GuildInfoPopupRequestData, adding nothing to BasePopupModel.
 */
using BridaFen.Pulse.Presentation.Popups;

namespace BridaFen.Pulse.Presentation.Popups.Guild
{
    public class GuildInfoPopupModel : BasePopupModel<GuildInfoPopupRequestData>
    {

    }
}
