/*
 * Wraps the LCD SDK's bundle and wallet calls, caching the bundle list and the wallet balance in
 * properties that callers read later. RefreshBundles fills Bundles and sets the flags behind
 * IsReady. GetBundleBySku only finds anything after a refresh has succeeded. SyncWalletBalance and
 * PurchaseBankItem update WalletBalance and also store the balance in the data model service.
 * Error callbacks from the SDK are posted to the main thread through the thread execution service,
 * while success callbacks run on whatever thread the SDK calls back on.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.LCDModule.Models;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.ThreadExecutionModule;
using LCD;
using LCD.Bank;
using UnityEngine;

namespace BridaFen.Pulse.Domain.LCDModule.Repositories
{
    public class LCDRepository : ILCDRepository
    {
        private IDataModelService _dataModelService;
        private IThreadExecutionService _threadExecutionService;

        /// <summary>
        /// initialized turns true after the first RefreshBundles callback, even one that reported
        /// an error; isLoading is a single flag, not a count of pending refreshes.
        /// </summary>
        private bool initialized;
        private bool isLoading;

        public LCDRepository(IDataModelService dataModelService, IThreadExecutionService threadExecutionService)
        {
            _dataModelService = dataModelService;
            _threadExecutionService = threadExecutionService;
        }

        public bool IsReady
        {
            get
            {
                return initialized && !isLoading;
            }
        }

        /// <summary>
        /// Stays null until a refresh succeeds; a later failed refresh keeps the previous list.
        /// </summary>
        public List<VCBundle> Bundles { get; private set; }
        
        /// <summary>
        /// Set from the wallet the SDK returns, and set to 0 when a purchase answers with error
        /// code 404.
        /// </summary>
        public int WalletBalance { get; private set; }

        public void RefreshBundles(Action<LCDError> callback)
        {
            isLoading = true;

            VCBundle.GetAsList((List<VCBundle> items, LCDError error) =>
            {
                // On error Bundles is left as it was, yet the load still counts as finished, so
                // IsReady can be true while Bundles is null; only the error passed to the callback
                // tells the two cases apart.
                if (error == null)
                {
                    Bundles = items;
                }

                isLoading = false;
                initialized = true;
                
                if (callback != null)
                {
                    callback(error);
                }
            });
        }

        public VCBundle GetBundleBySku(string sku)
        {
            if (Bundles == null)
            {
                return null;
            }

            // sku must not be null once Bundles has entries, because Equals is called on it; the
            // match is exact and case-sensitive, and the first matching bundle wins.
            var retVal = Bundles.Find((VCBundle w) => sku.Equals(w.sku));

            if (retVal == null)
            {
                Debug.LogErrorFormat("Not found SKU ({0})", sku);
            }

            return retVal;
        }

        public void GetBankItems(Action<List<VCBundle>> callback, Action<LCDError> onError = null)
        {
            // Fetches a fresh list for the caller only; the cached Bundles and the readiness flags
            // are not touched.
            VCBundle.GetAsList((List<VCBundle> bundles, LCDError error) =>
            {
                if (error == null)
                {
                    if (callback != null)
                    {
                        callback(bundles);
                    }
                }
                else if (onError != null)
                {
                    onError(error);
                }
            });
        }

        public void SyncWalletBalance(Action<IASCBalance> onReceiveBalance = null, Action<LCDError> onError = null)
        {
            Wallet.GetCurrentBalance((Wallet wallet, LCDError error) =>
            {
                if (error != null)
                {
                    if (onError != null)
                    {
                        // Only the error path is posted to the main thread; the balance handling
                        // below runs on the SDK's callback thread.
                        _threadExecutionService.ExecuteOnMainThread(() => onError(error));
                    }

                    return;
                }

                IASCBalance addOnBalance = new EVBERABalance()
                {
                    Balance = wallet.balance
                };

                WalletBalance = wallet.balance;

                // The balance model is stored before onReceiveBalance runs, so code reacting to
                // the callback already sees it in the data model service.
                _dataModelService.SetServerDataModel(addOnBalance);

                if (onReceiveBalance != null)
                {
                    onReceiveBalance(addOnBalance);
                }
            });
        }

        public void PurchaseBankItem(VCBundle bankItem, Action onDone = null, Action<LCDError> onError = null)
        {
            if (bankItem != null)
            {
                bankItem.Purchase((wallet, error) =>
                {
                    // Error code 404 is handled like success: the cached balance becomes 0, a sync
                    // is started and onDone is called; any other error goes to onError.
                    if (error == null || error.errorCode == 404)
                    {
                        WalletBalance = error != null ? 0 : wallet.balance;
                        // The sync is not awaited, so onDone runs before its result arrives and
                        // WalletBalance may change again afterwards.
                        SyncWalletBalance();

                        if (onDone != null)
                        {
                            onDone();
                        }

                        return;
                    }

                    if (onError != null)
                    {
                        _threadExecutionService.ExecuteOnMainThread(() => onError(error));
                    }
                });
            }
            else if (onError != null)
            {
                // With no bundle, onError is called at once on the caller's thread, with a null
                // error.
                onError(null);
            }
        }
    }
}
