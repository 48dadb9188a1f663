using UnityEngine;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Services;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.LCDModule.Models;
using BridaFen.Pulse.Domain.Models;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
	public class GamerCurrencyBalanceController : BaseGamerEVBERAController
	{
		[SerializeField]
		ItemPriceLabelController itemPriceController;
        [SerializeField]
        BankConstants.ProductType currencyType;

		protected override void Initialize()
		{
			base.Initialize();
		}

		public void SetBalance(int quantity, BankConstants.ProductType productType, long itemIds)
		{
            if(itemPriceController != null)
            {
				itemPriceController.SetItemPrice(quantity, productType, itemIds);
			}
		}

		public void SetCurrencyType(BankConstants.ProductType currencyType)
		{
			this.currencyType = currencyType;
            // Tears down and re-runs Initialize so handlers refresh for the new type. The base
            // guard blocks the gamer handler from re-registering, but the EVBERA handler is
            // registered again.
            OnDestroy();
            Initialize();
		}

		protected override void HandleGamerUpdated(object gamerObject)
		{
			IGamer gamer = (IGamer)gamerObject;

			if (null == gamer)
			{
				return;
			}

			// ITEM shows Gold; EVBERA fetches the balance from the bank service asynchronously and
			// updates the label in the callback.
			if (currencyType == BankConstants.ProductType.ITEM)
			{
				SetBalance(gamer.Gold, BankConstants.ProductType.ITEM, 1);
			}

            else if(currencyType == BankConstants.ProductType.EVBERA)
            {
				_bankService.SyncEVBERABalance((balance) =>
				{
					SetBalance(balance.Balance, BankConstants.ProductType.EVBERA, 1);
				});
			}
		}

        protected override void HandleEVBERABalanceUpdated(IServerDataModel updatedModel)
        {
            // Pushed EVBERA updates only matter when this label shows EVBERA.
            if (currencyType == BankConstants.ProductType.EVBERA)
            {
                IASCBalance balance = (IASCBalance)updatedModel;
                if (balance != null)
                {
                    SetBalance(balance.Balance, BankConstants.ProductType.EVBERA, 1);
                }
            }
        }
    }
}
