/*
 * Wraps a nested Parameters object holding the purchase display info plus success and cancel
 * callbacks. Parameters values are fixed at construction, while the outer parameters field is
 * public and replaceable. Neither callback is checked for null here.
 */
using BridaFen.Pulse.Presentation.Views.Utils;
using System;

namespace BridaFen.Pulse.Presentation.Popups.Purchase
{
    public class PurchasePopupRequestData
    {
        public Parameters parameters;
        #region Constructors

        public PurchasePopupRequestData(Parameters parameters)
        {
            this.parameters = parameters;
        }

        #endregion

        public class Parameters
        {
            public Parameters(UIPurchaseInfo purchaseInfo, Action onSuccess, Action onCancel)
            {
                this.PurchaseInfo = purchaseInfo;
                this.OnSuccess = onSuccess;
                this.OnCancel = onCancel;
            }

            #region External Properties

            public UIPurchaseInfo PurchaseInfo { get; private set; }

            public Action OnSuccess { get; private set; }

            public Action OnCancel { get; private set; }

            #endregion
        }
    }
}
