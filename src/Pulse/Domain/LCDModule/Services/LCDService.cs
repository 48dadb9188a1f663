/*
 * Exposes LCD bundles and wallet operations as a service by forwarding every call and property to
 * the injected repository. All state and callbacks live there, so IsReady, Bundles and
 * WalletBalance always show what the repository's latest SDK callbacks left behind.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.LCDModule.Models;
using BridaFen.Pulse.Domain.LCDModule.Repositories;
using LCD;
using LCD.Bank;

namespace BridaFen.Pulse.Domain.LCDModule.Services
{
    public class LCDService : ILCDService
    {
        private ILCDRepository _lcdRepository;
        
        public LCDService(ILCDRepository lcdRepository)
        {
            // A null repository is rejected here, so the forwarding members below never need their
            // own checks.
            if (lcdRepository == null)
            {
                throw new ArgumentNullException("lcdRepository == null");
            }

            _lcdRepository = lcdRepository;
        }

        /// <summary>
        /// Reads straight through, so it only turns true after a RefreshBundles callback has
        /// completed in the repository.
        /// </summary>
        public bool IsReady
        {
            get
            {
                return _lcdRepository.IsReady;
            }
        }

        public List<VCBundle> Bundles
        {
            get
            {
                return _lcdRepository.Bundles;
            }
        }

        public int WalletBalance
        {
            get { return _lcdRepository.WalletBalance; }
        }

        public void RefreshBundles(Action<LCDError> callback)
        {
            _lcdRepository.RefreshBundles(callback);
        }

        public VCBundle GetBundleBySku(string sku)
        {
            return _lcdRepository.GetBundleBySku(sku);
        }

        public void GetBankItems(Action<List<VCBundle>> callback, Action<LCDError> onError = null)
        {
            _lcdRepository.GetBankItems(callback, onError);
        }

        public void SyncWalletBalance(Action<IASCBalance> onReceiveBalance = null, Action<LCDError> onError = null)
        {
            _lcdRepository.SyncWalletBalance(onReceiveBalance, onError);
        }

        public void PurchaseBankItem(VCBundle bankItem, Action onDone = null, Action<LCDError> onError = null)
        {
            _lcdRepository.PurchaseBankItem(bankItem, onDone, onError);
        }   
    }
}
