/*
 * Builds a currency whose amount comes from the bank balance model for EVBERA, and from the
 * current gamer's item quantity for any other product type. Each amount function runs at every
 * read, so it reflects the model at that moment. A missing model or gamer reads as 0.
 */
using BridaFen.Pulse.App.CurrencyModule.Model;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.LCDModule.Models;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Services;
using Zenject;

namespace BridaFen.Pulse.App.CurrencyModule.Factories
{
	/// <summary>
	/// EVBERA balances follow the bank balance model; every other product type follows the gamer's item of the given id.
	/// </summary>
	public class CurrencyBalanceControllerFactory : ICurrencyBalanceControllerFactory
	{
		[Inject]
		private IDataModelService _dataModelService;

		[Inject]
		private IGamerService _gamerService;

		public ICurrency Create(BankConstants.ProductType productType, long itemId)
		{
			if (productType == BankConstants.ProductType.EVBERA)
			{
				return new ServerModelCurrency<IASCBalance>(_dataModelService, () =>
				{
					IASCBalance balance = _dataModelService.GetServerDataModel<IASCBalance>();
					return balance == null ? 0 : balance.Balance;
				});
			}
			// Updates are raised when the IGamer model changes, while the quantity is read for the
			// item id captured here.
			return new ServerModelCurrency<IGamer>(_dataModelService, () =>
			{
				IGamer gamer = _gamerService.GetCurrentGamer();
				return gamer == null ? 0 : gamer.GetItemQuantity(itemId);
			});
		}
	}
}
