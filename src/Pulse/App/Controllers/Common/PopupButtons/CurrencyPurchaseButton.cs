/*
 * Handles a tap on a currency display: plays the optional sound, then opens either the shop with a
 * matching request type or an info popup for a fixed item id. It pushes requests itself rather
 * than deriving from BasePopupButton, so it keeps no response model and passes no closed callback.
 */
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Presentation.Popups.Shop;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common.PopupButtons
{
    public class CurrencyPurchaseButton : BaseButtonOverride
    {
        [Inject]
        protected IScreenNavigationService _screenNavigationService;
        [Inject]
        protected ISceneRequestService _sceneRequestService;
        [Inject]
        protected IPopupRequestService _popupRequestService;
        [Inject]
        protected IPopupService _popupService;

        [SerializeField]
        private AudioTrigger sfxTrigger;

        public BankConstants.CurrencyType CurrencyType;

        protected override void OnClick()
        {
            if (sfxTrigger != AudioTrigger.NONE)
                sfxTrigger.PlaySfx();

            // A currency type with no case below opens nothing, and the click then only plays the
            // sound.
            switch (CurrencyType)
            {
                case BankConstants.CurrencyType.EVBERA:
                    // EVBERA and GOLD open the shop, the stone types open an info popup for an item
                    // id.
                    OpenShopPopup(ShopPopupRequestData.RequestType.EVBERA);
                    break;
                case BankConstants.CurrencyType.DARKSTONE:
                    OpenCurrencyInfoPopup(5L);
                    break;
                case BankConstants.CurrencyType.MOONSTONE:
                    OpenCurrencyInfoPopup(2L);
                    break;
                case BankConstants.CurrencyType.STARSTONE:
                    OpenCurrencyInfoPopup(4L);
                    break;
                case BankConstants.CurrencyType.SUNSTONE:
                    OpenCurrencyInfoPopup(3L);
                    break;
                case BankConstants.CurrencyType.GOLD:
                    OpenShopPopup(ShopPopupRequestData.RequestType.Gold);
                    break;
            }
        }

        /// <summary>
        /// The info popup is pushed with no loading screen. Both false flags sit where
        /// BasePopupButton passes explicitInject and restrictToOne.
        /// </summary>
        private void OpenCurrencyInfoPopup(long itemId)
        {
            var request = _popupRequestService.GetCurrencyInfoPopup("CurrencyInfoPopup", itemId, null, null);
            _popupService.Push(request, LoadingType.None, false, false);
        }

        /// <summary>
        /// The shop is pushed behind a black loading screen, the same loading type ShopPopupButton
        /// uses.
        /// </summary>
        private void OpenShopPopup(ShopPopupRequestData.RequestType requestType)
        {
            var request = _popupRequestService.GetShopPopupModel(requestType);
            _popupService.Push(request, LoadingType.BlackScreen, false, false);
        }
    }
}
