/*
 * Service-layer mirror of ILCDRepository with identical members: optional error callbacks on
 * fetch, sync and purchase, and a required callback on RefreshBundles.
 */
using BridaFen.Pulse.Domain.LCDModule.Models;
using LCD;
using LCD.Bank;
using System;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.LCDModule.Services {
    public interface ILCDService {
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
