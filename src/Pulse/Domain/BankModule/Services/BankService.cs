/*
 * Gives callers the bank operations by forwarding each one unchanged to the injected repository.
 * These cover purchase lookups, wallet balance, EVBERA balance sync, affordability checks, and
 * listing and buying bank items. The service keeps no state besides the repository, which must be
 * non-null at construction.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.LCDModule.Models;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.BankModule.Repositories;
using LCD;

namespace BridaFen.Pulse.Domain.BankModule.Services
{
	public class BankService : IBankService
	{
		IBankRepository _bankRepository;

		public BankService(IBankRepository bankRepository)
		{
			if (bankRepository == null)
			{
				throw new ArgumentNullException("bankRepository == null");
			}

			_bankRepository = bankRepository;
		}

		public IPurchase GetPurchase(long puchaseId)
		{
			return _bankRepository.GetPurchase(puchaseId);
		}

		/// <summary>
		/// With BankRepository this is a new list built on each call, so a caller may change it
		/// without affecting later results.
		/// </summary>
		public List<IPurchase> GetGoldPurchases()
		{
			return _bankRepository.GetGoldPurchases();
		}

		public int WalletBalance
		{
			get
			{
				return _bankRepository.WalletBalance;
			}
		}

		public void SyncEVBERABalance(System.Action<IASCBalance> onReceiveBalance = null, Action<IErrors> onError = null)
		{
			_bankRepository.SyncEVBERABalance(onReceiveBalance, onError);
		}

		public void GetBankEVBERAItems(System.Action<List<LCD.Bank.VCBundle>> callback, System.Action<LCDError> onError = null)
		{
			_bankRepository.GetBankEVBERAItems(callback, onError);
		}

		/// <summary>
		/// Uses the cached balance only; call CanAffordEVBERAAfterSync when a fresh server value
		/// matters.
		/// </summary>
		public bool CanAffordEVBERA(int quantity)
		{
			return _bankRepository.CanAffordEVBERA(quantity);
		}

		/// <summary>
		/// onResponse runs only after a successful sync; on failure only onError is called, with
		/// the error converted to IErrors.
		/// </summary>
		public void CanAffordEVBERAAfterSync(int quantity, System.Action<bool> onResponse, Action<IErrors> onError = null)
		{
			_bankRepository.CanAffordEVBERAAfterSync(quantity, onResponse, onError);
		}

		public void PurchaseBankItem(LCD.Bank.VCBundle bankItem, System.Action onDone = null, System.Action<LCDError> onError = null)
		{
			_bankRepository.PurchaseBankItem(bankItem, onDone, onError);
		}
	}
}
