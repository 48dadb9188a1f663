/*
 * Entry point for purchases. It forwards each typed purchase to the repository, which sends the
 * server request and resyncs the balance. Every callback parameter defaults to null, which the
 * repository tolerates for success. The overload that takes a PurchaseTypes value picks the
 * matching typed method, so callers can drive a purchase from the same enum that selects the
 * prompt text in PurchaseConstants.
 */
using System;

using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PurchaseModule.Repositories;

namespace BridaFen.Pulse.Domain.PurchaseModule.Services
{
    using BridaFen.Pulse.Domain.PurchaseModule.Constants;

    public class PurchaseService : IPurchaseService
    {
        private IPurchaseRepository _purchaseRepository;

        #region Constructor

        /// <summary>
        /// Rejects a null repository at construction. This way a missing dependency fails here
        /// rather than on the first purchase.
        /// </summary>
        public PurchaseService(IPurchaseRepository purchaseRepository)
        {
            if (purchaseRepository == null)
            {
                throw new ArgumentNullException("IPurchaseRepository == null");
            }

            _purchaseRepository = purchaseRepository;
        }

        #endregion

        #region IPurchaseService

        /// <summary>
        /// The next six methods each forward to the repository method of the same name, with the
        /// same callbacks.
        /// </summary>
        public void PurchaseContinue<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new()
        {
            _purchaseRepository.PurchaseContinue(onSuccessCallback, onErrorCallback);
        }


        public void PurchaseEnergy<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new()
        {
            _purchaseRepository.PurchaseEnergy(onSuccessCallback, onErrorCallback);
        }

        public void PurchaseBattleEnergy<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new()
        {
            _purchaseRepository.PurchaseBattleEnergy(onSuccessCallback, onErrorCallback);
        }


        public void PurchaseCharacterSlots<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new()
        {
            _purchaseRepository.PurchaseCharacterSlots(onSuccessCallback, onErrorCallback);
        }

        public void PurchaseCardBackSlots<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new()
        {
            _purchaseRepository.PurchaseCardBackSlots(onSuccessCallback, onErrorCallback);
        }

        public void PurchaseRuneSlots<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new()
        {
            _purchaseRepository.PurchaseRuneSlots(onSuccessCallback, onErrorCallback);
        }

        public void PurchaseSoulSlots<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new()
        {
            _purchaseRepository.PurchaseSoulSlots(onSuccessCallback, onErrorCallback);
        }

        /// <summary>
        /// Buys by numeric id. The repository sends the id in the request body.
        /// </summary>
        public void Purchase<T>(int purchaseId, Action<T> successCallback = null, Action<IErrors> errorCallback = null) where T : BaseResponse, new()
        {
            _purchaseRepository.Purchase(purchaseId, successCallback, errorCallback);
        }

        /// <summary>
        /// Routes by enum value. The method names do not always match the enum names: GEAR_SLOTS
        /// goes to PurchaseRuneSlots and STAMINA goes to PurchaseEnergy. For example,
        /// Purchase&lt;T&gt;(PurchaseTypes.GEAR_SLOTS) calls the repository's PurchaseRuneSlots,
        /// which posts the rune slot request path with no body.
        /// </summary>
        public void Purchase<T>(PurchaseConstants.PurchaseTypes purchaseType, Action<T> successCallback = null, Action<IErrors> errorCallback = null) where T : BaseResponse, new()
        {
            switch (purchaseType)
            {
                case PurchaseConstants.PurchaseTypes.CHAR_SLOTS:
                    PurchaseCharacterSlots(successCallback, errorCallback);
                    break;
                case PurchaseConstants.PurchaseTypes.SOUL_SLOTS:
                    PurchaseSoulSlots(successCallback, errorCallback);
                    break;
                case PurchaseConstants.PurchaseTypes.GEAR_SLOTS:
                    PurchaseRuneSlots(successCallback, errorCallback);
                    break;
                case PurchaseConstants.PurchaseTypes.CARDBACK_SLOTS:
                    PurchaseCardBackSlots(successCallback, errorCallback);
                    break;
                case PurchaseConstants.PurchaseTypes.CONTINUE:
                    PurchaseContinue(successCallback, errorCallback);
                    break;
                case PurchaseConstants.PurchaseTypes.BATTLE_ENERGY:
                    PurchaseBattleEnergy(successCallback, errorCallback);
                    break;
                case PurchaseConstants.PurchaseTypes.STAMINA:
                    PurchaseEnergy(successCallback, errorCallback);
                    break;
                // Each of the seven named members has its own case, so only values with no name
                // get here. Such a value is sent as a purchase id, so (PurchaseTypes)7 buys id 7.
                default:
                    Purchase((int)purchaseType, successCallback, errorCallback);
                    break;
            }
        }


        #endregion
    }
}
