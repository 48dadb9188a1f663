/*
 * Carries a currency purchase request to a shop popup. SetModel stores the
 * CurrencyPurchaseRequestData and raises the model's event with itself, so listeners read the new
 * Data. IsEmpty stays true until a non-null model is set. The request data holds the product type
 * and item id, plus close and load-complete actions.
 */
using System;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.MVP.Common;

namespace BridaFen.Pulse.Presentation.Popups.Shop
{
    public class CurrencyPurchasePopupModel : MonoEventModel<CurrencyPurchasePopupModel>
    {
        private CurrencyPurchaseRequestData _model;

        public override bool IsEmpty
        {
            get
            {
                return _model == null;
            }
        }

        public void SetModel(CurrencyPurchaseRequestData model)
        {
            _model = model;

            // The event is raised even when model is null, so listeners should check IsEmpty.
            RaiseEvent(this);
        }

        /** Public properties */
        public CurrencyPurchaseRequestData Data
        {
            get
            {
                return _model;
            }
        }
    }

    public class CurrencyPurchaseRequestData
    {
        /// <summary>
        /// Public fields, so they can be replaced after construction, unlike productType and
        /// itemId, which have private setters.
        /// </summary>
        public Action OnClose;
        public Action OnLoadComplete;

        public CurrencyPurchaseRequestData(BankConstants.ProductType productType, long itemId, Action onClose, Action onLoadComplete)
        {
            this.productType = productType;
            this.itemId = itemId;
            this.OnLoadComplete = onLoadComplete;
            this.OnClose = onClose;
        }

        /** Public properties */
        public BankConstants.ProductType productType { get; private set; }
        public long itemId { get; private set; }
    }
}
