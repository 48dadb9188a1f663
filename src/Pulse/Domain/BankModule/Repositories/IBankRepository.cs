/*
 * Declares purchase lookups by long id, an int WalletBalance, a balance sync, and listing and
 * buying VCBundle bank items. Sync and affordability errors come as IErrors, while bank item
 * listing and purchase errors come as LCD.LCDError.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.LCDModule.Models;
using BridaFen.Pulse.Domain.Models;
using LCD.Bank;

namespace BridaFen.Pulse.Domain.BankModule.Repositories
{
    public interface IBankRepository
    {
        IPurchase GetPurchase(long puchaseId);
        List<IPurchase> GetGoldPurchases();

        int WalletBalance { get; }
        void SyncEVBERABalance(Action<IASCBalance> onReceiveBalance = null, Action<IErrors> onError = null);
        void GetBankEVBERAItems(Action<List<VCBundle>> callback, Action<LCD.LCDError> onError = null);
        /// <summary>
        /// A synchronous check, presumably against the current WalletBalance. CanAffordEVBERAAfterSync
        /// answers only after a sync, through its callback.
        /// </summary>
        bool CanAffordEVBERA(int quantity);
        void CanAffordEVBERAAfterSync(int quantity, Action<bool> onResponse, Action<IErrors> onError = null);
        /// <summary>
        /// Takes a VCBundle, the same type GetBankEVBERAItems delivers, so listed items can be
        /// passed straight in.
        /// </summary>
        void PurchaseBankItem(VCBundle bankItem, Action onDone = null, Action<LCD.LCDError> onError = null);
    }
}
