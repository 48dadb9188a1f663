/*
 * Declares the same members with the same signatures as IBankRepository: purchase lookups,
 * WalletBalance, balance sync, bank item listing and purchase, and affordability checks with and
 * without a sync.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.LCDModule.Models;
using BridaFen.Pulse.Domain.Models;
using LCD.Bank;

namespace BridaFen.Pulse.Domain.BankModule.Services
{
    public interface IBankService
    {
        IPurchase GetPurchase(long puchaseId);
        List<IPurchase> GetGoldPurchases();

        int WalletBalance { get; }
        void SyncEVBERABalance(Action<IASCBalance> onReceiveBalance = null, Action<IErrors> onError = null);
        void GetBankEVBERAItems(Action<List<VCBundle>> callback, Action<LCD.LCDError> onError = null);
        bool CanAffordEVBERA(int quantity);
        /// <summary>
        /// Answers through onResponse instead of returning bool, unlike CanAffordEVBERA.
        /// </summary>
        void CanAffordEVBERAAfterSync(int quantity, Action<bool> onResponse, Action<IErrors> onError = null);
        void PurchaseBankItem(VCBundle bankItem, Action onDone = null, Action<LCD.LCDError> onError = null);
    }
}
