/*
 * Wraps the LCD bank: a readiness flag, a bundle list and the wallet balance, plus callback-driven
 * bundle refresh, lookup by sku, bank item fetch, wallet sync and purchase. Error callbacks are
 * optional except on RefreshBundles, where the only callback is required.
 */
using BridaFen.Pulse.Domain.LCDModule.Models;
using LCD;
using LCD.Bank;
using System;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.LCDModule.Repositories {
    public interface ILCDRepository {
        bool IsReady { get; }

        List<VCBundle> Bundles { get; }

        int WalletBalance { get; }

        void RefreshBundles(Action<LCDError> callback);

        VCBundle GetBundleBySku(string sku);

        void GetBankItems(Action<List<VCBundle>> callback, Action<LCDError> onError = null);

        void SyncWalletBalance(Action<IASCBalance> onReceiveBalance = null, Action<LCDError> onError = null);

        void PurchaseBankItem(VCBundle bankItem, Action onDone = null, Action<LCDError> onError = null);
    }
}
