/*
 * Confirmation popup for buying an item. It shows the item's info, the balance for the cost
 * currency and the price. Purchase starts a spinner and calls the purchase service with the item's
 * purchase type. On success it runs the caller's OnSuccess and closes one second later, stopping
 * the spinner only then. Cancel and the back button run OnCancel and close.
 */
using System.Collections;
using BridaFen.MVP.Popups.Base;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Controllers.GamerControllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PurchaseModule;
using BridaFen.Pulse.Domain.PurchaseModule.Services;
using BridaFen.Pulse.Presentation.Popups.Purchase;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class PurchasePopupController : BasePopupController<PurchasePopupRequestData>
    {
        [Inject] private IPurchaseService _purchaseService;
        [Inject] private IErrorController _errorController;
        [Inject] private ILoadingService _loadingService;
        
        [SerializeField] private PurchasePopupView purchasetPopupView;
        [SerializeField] private PurchasePopupModel model;
        [SerializeField] private ConditionalPriceButtonController priceButtonController;
        [SerializeField] private GamerCurrencyBalanceController currencyBalanceController;
        
        /// <summary>
        /// The time-based spinner type is used for both start and stop, and the two calls must use
        /// the same type to match.
        /// </summary>
        private LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay;

        public override void Initialize()
        {
            model.SetModel(_modelData);
            // The view, the currency balance and the price button all read the same PurchaseInfo
            // from the request data.
            purchasetPopupView.SetUIItemInfo(_modelData.parameters.PurchaseInfo);

            currencyBalanceController.SetCurrencyType(_modelData.parameters.PurchaseInfo.Purchase.CostType);
            priceButtonController.SetItemPrice(_modelData.parameters.PurchaseInfo.Purchase.ItemPrice);
        }

        public void Purchase()
        {
            StartLoading();
            _purchaseService.Purchase<BaseResponse>(_modelData.parameters.PurchaseInfo.Purchase.PurchaseType,
                OnPurchaseSuccess,
                OnPurchaseError);
        }

        void OnPurchaseSuccess(BaseResponse response)
        {
            // OnSuccess runs at once, and the popup closes after the delay.
            if (_modelData.parameters.OnSuccess != null)
            {
                _modelData.parameters.OnSuccess();
            }
            // The spinner stays up during the one-second delay and is stopped in
            // ClosePopupWithDelay just before Close.
            StartCoroutine(ClosePopupWithDelay(1));
        }

        void OnPurchaseError(IErrors error)
        {
            // The error goes to the error controller. The spinner started in Purchase is stopped
            // only on the success path.
            _errorController.ProcessError(error);
        }

        IEnumerator ClosePopupWithDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            StopLoading();
            Close();
        }

        void StartLoading()
        {
            _loadingService.StartLoading(loadingType, null);
        }

        void StopLoading()
        {
            _loadingService.StopLoading(loadingType, LoadingSystemType.All);
        }

        public void Cancel()
        {
            // OnCancel runs before Close, so the caller is notified while the popup is still open.
            if (_modelData.parameters.OnCancel != null)
            {
                _modelData.parameters.OnCancel();
            }
            Close();
        }

        public override void HandleBackButton(out bool handled)
        {
            // The back press is always handled, and it behaves exactly like Cancel.
            handled = true;
            Cancel();
        }
    }
}
