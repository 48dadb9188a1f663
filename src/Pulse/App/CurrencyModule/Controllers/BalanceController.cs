/*
 * Binds a price label to one currency balance. Configure asks the factory for a currency,
 * subscribes to its updates and shows the current amount at once. Configuring again or destroying
 * the component releases the previous currency first.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.CurrencyModule.Factories;
using BridaFen.Pulse.App.CurrencyModule.Model;
using BridaFen.Pulse.Domain.BankModule.Constants;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.CurrencyModule.Controllers
{
	/// <summary>
	/// Shows the balance of the configured currency and keeps it up to date until configured again or destroyed.
	/// </summary>
	public class BalanceController : MonoBehaviour
	{
		[SerializeField]
		private ItemPriceLabelController balanceLabel;

		[Inject]
		private ICurrencyBalanceControllerFactory _currencyBalanceControllerFactory;

		private ICurrency currency;
		private BankConstants.ProductType productType;
		private long itemId;

		public void Configure(BankConstants.ProductType productType, long itemId)
		{
			// Releasing first stops the old currency from writing its amount into the label after
			// the switch.
			Release();
			this.productType = productType;
			this.itemId = itemId;
			currency = _currencyBalanceControllerFactory.Create(productType, itemId);
			currency.RegisterCurrencyUpdatedListener(OnCurrencyUpdated);
			OnCurrencyUpdated(currency.Amount);
		}

		private void OnCurrencyUpdated(int amount)
		{
			if (balanceLabel != null)
			{
				balanceLabel.SetItemPrice(amount, productType, itemId);
			}
		}

		private void Release()
		{
			if (currency != null)
			{
				currency.UnregisterCurrencyUpdatedListener(OnCurrencyUpdated);
				// For a ServerModelCurrency, Reset also drops any other listeners on that currency
				// and detaches it from the data model service.
				currency.Reset();
				currency = null;
			}
		}

		private void OnDestroy()
		{
			Release();
		}
	}
}
