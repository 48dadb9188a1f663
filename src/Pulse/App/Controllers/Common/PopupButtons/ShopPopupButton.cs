/*
 * Opens ShopPopup behind a black loading screen, using the request type and blocker type set in
 * the inspector.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Presentation.Popups.Shop;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common.PopupButtons
{
    public class ShopPopupButton : BasePopupButton
    {
        [SerializeField]
        protected ShopPopupRequestData.RequestType requestType;

        [SerializeField]
        protected BlockerType blockerType;

        protected override string popupName
        {
            get
            {
                return "ShopPopup";
            }
        }

        protected override LoadingType loadingType
        {
            get
            {
                return LoadingType.BlackScreen;
            }
        }

        protected override PopupRequestModel popupRequestModel
        {
            get
            {
                // The request is built without popupName or a closed callback, so OnPopupClosed is
                // not raised from this button. The null fills the second parameter.
                return _popupRequestService.GetShopPopupModel(requestType, null, blockerType);
            }
        }
    }
}
