/*
 * A popup model bound to CollectionPopupRequestData, adding nothing to BasePopupModel.
 */
using BridaFen.Pulse.Presentation.Popups;

namespace BridaFen.Pulse.Presentation.Popups.Collection
{
    public class CollectionPopupModel : BasePopupModel<CollectionPopupRequestData>
    {
    }
}
