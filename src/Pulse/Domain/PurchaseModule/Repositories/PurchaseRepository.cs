/*
 * Sends each purchase to the server as a POST through the server communication service. On success
 * it resyncs a balance through the bank service and then passes the response to the caller. The
 * seven fixed purchases send only their request's path with a null body, while the id-based
 * purchase also sends the request object. Error callbacks go to the communication service
 * unwrapped, so a failed purchase does not trigger the balance resync.
 */
using System;

using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.PurchaseModule.Repositories
{
    public class PurchaseRepository : IPurchaseRepository
    {
        #region Private properties
        /// <summary>
        /// The constructor stores both dependencies as given, with no null check. A null one is
        /// first used when a request is sent or a success reply arrives.
        /// </summary>
        private IServerCommunicationService _serverCommunicationService;
        private IBankService                _bankService;
        #endregion

        #region IPurchaseRepository implementation
        public PurchaseRepository(
            IServerCommunicationService serverCommunicationService,
            IBankService bankService)
        {
            _serverCommunicationService = serverCommunicationService;
            _bankService = bankService;
        }

        public void PurchaseContinue<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            var request = new PurchaseContinueRequest();
            // The body is null, so the path of the purchase-specific request class is all that
            // tells the server which purchase this is. The same pattern repeats in the next five
            // methods.
            _serverCommunicationService.SupernovaPostRequest(request.Path, null, CreateSyncCallback(onSuccessCallback), onErrorCallback);
        }

        public void PurchaseBattleEnergy<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            var request = new PurchaseBattleEnergyRequest();
            _serverCommunicationService.SupernovaPostRequest(request.Path, null, CreateSyncCallback(onSuccessCallback), onErrorCallback);
        }

        public void PurchaseEnergy<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            var request = new PurchaseEnergyRequest();
            _serverCommunicationService.SupernovaPostRequest(request.Path, null, CreateSyncCallback(onSuccessCallback), onErrorCallback);
        }

        public void PurchaseCharacterSlots<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            var request = new PurchaseCharacterSlotsRequest();
            _serverCommunicationService.SupernovaPostRequest(request.Path, null, CreateSyncCallback(onSuccessCallback), onErrorCallback);
        }

        public void PurchaseCardBackSlots<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            var request = new PurchaseCardBackSlotsRequest();
            _serverCommunicationService.SupernovaPostRequest(request.Path, null, CreateSyncCallback(onSuccessCallback), onErrorCallback);
        }

        public void PurchaseRuneSlots<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            var request = new PurchaseRuneSlotsRequest();
            _serverCommunicationService.SupernovaPostRequest(request.Path, null, CreateSyncCallback(onSuccessCallback), onErrorCallback);
        }

        public void PurchaseSoulSlots<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            var request = new PurchaseSoulSlotsRequest();
            _serverCommunicationService.SupernovaPostRequest(request.Path, null, CreateSyncCallback(onSuccessCallback), onErrorCallback);
        }

        public void Purchase<T>(int purchaseId, Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            var request = new PurchaseRequest(purchaseId);
            // Unlike the fixed purchases, this passes the request itself as the body, since it
            // carries purchaseId.
            _serverCommunicationService.SupernovaPostRequest(request.Path, request, CreateSyncCallback(successCallback), onErrorCallback);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Wraps the caller's success callback so that every successful purchase syncs the balance
        /// first. The wrapper is built even when successCallback is null, because PurchaseService
        /// passes null by default and the resync must still happen.
        /// </summary>
        private Action<T> CreateSyncCallback<T>(Action<T> successCallback) where T : BaseResponse, new()
        {
            return response =>
            {
                // Runs before the caller's callback, so the sync has already been started by the
                // time the caller sees the response.
                _bankService.SyncEVBERABalance();
                // Callers may omit the success callback, and then only the balance sync runs.
                if (successCallback != null)
                {
                    successCallback(response);
                }
            };
        }
        #endregion
    }
}
