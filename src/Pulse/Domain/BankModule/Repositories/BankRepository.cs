/*
 * Serves bank data from three sources. Master data supplies the purchase lookups, and the LCD
 * service supplies the wallet balance, bank items and purchases. The error service turns wallet
 * sync failures into IErrors. CanAffordEVBERA reads the cached server balance model, while
 * CanAffordEVBERAAfterSync resyncs first and then runs the same check inside the sync success
 * callback.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.LCDModule.Models;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.LCDModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.BankModule.Constants;
using LCD;
using LCD.Bank;

namespace BridaFen.Pulse.Domain.BankModule.Repositories
{
	public class BankRepository : IBankRepository
	{
		IDataModelService _dataModelService;
		ILCDService _lcdService;
		IErrorService _errorService;

		public BankRepository(IDataModelService dataModelService, ILCDService lcdService, IErrorService errorService)
		{
			_dataModelService = dataModelService;
			_lcdService = lcdService;
			_errorService = errorService;
		}

		public IPurchase GetPurchase(long puchaseId)
		{
			return _dataModelService.GetMasterDataModelEntryById<IPurchase>(puchaseId);
		}

		public List<IPurchase> GetGoldPurchases()
		{
			var goldPurchases = new List<IPurchase>();
			var goldId = 1;
			var purchaseDictionary = _dataModelService.GetDictionaryMasterDataModel<IPurchase>();
			foreach (var p in purchaseDictionary.Values)
			{
				// A gold purchase is one whose ProductType is ITEM (0) and whose ProductId is 1,
				// the same id that GetCurrencyType maps to GOLD.
				if (p.ProductType == (int)BankConstants.ProductType.ITEM && p.ProductId == goldId)
				{
					goldPurchases.Add(p);
				}
			}

			return goldPurchases;
		}

		public int WalletBalance
		{
			get
			{
				return _lcdService.WalletBalance;
			}
		}

		public void SyncEVBERABalance(System.Action<IASCBalance> onReceiveBalance = null, Action<IErrors> onError = null)
		{
			_lcdService.SyncWalletBalance(onReceiveBalance, (error) =>
			{
				// When no onError is given, the LCD error is dropped and no conversion is made.
				if (onError != null)
				{
					var pulseError = _errorService.GetWalletSyncError(error);
					onError(pulseError);
				}
			});
		}

		public void GetBankEVBERAItems(Action<List<VCBundle>> callback, System.Action<LCDError> onError = null)
		{
			_lcdService.GetBankItems(callback, onError);
		}

		public bool CanAffordEVBERA(int quantity)
		{
			var evberaBalance = _dataModelService.GetServerDataModel<IASCBalance>();

			// With no cached balance the answer is false. Otherwise a quantity equal to the
			// balance counts as affordable, so 50 against a balance of 50 gives true.
			if (evberaBalance == null)
			{
				return false;
			}
			else
			{
				return quantity <= evberaBalance.Balance;
			}
		}

		public void CanAffordEVBERAAfterSync(int quantity, Action<bool> onResponse, Action<IErrors> onError = null)
		{
			SyncEVBERABalance((IASCBalance balanceReceived) => {
				if (onResponse != null)
				{
					onResponse(CanAffordEVBERA(quantity));

				}
			}, onError);
		}

		public void PurchaseBankItem(VCBundle bankItem, Action onDone = null, Action<LCDError> onError = null)
		{
			_lcdService.PurchaseBankItem(bankItem, onDone, onError);
		}
	}
}
