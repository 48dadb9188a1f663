/*
 * Base for popup buttons that open the popup registered as CollectionPopup.
 */
namespace BridaFen.Pulse.App.Controllers.Common.PopupButtons
{
    public abstract class BaseCollectionPopup : BasePopupButton
    {
        protected override string popupName
        {
            get
            {
                return "CollectionPopup";
            }
        }
    }
}
