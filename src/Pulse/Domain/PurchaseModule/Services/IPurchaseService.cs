/*
 * Service counterpart of the purchase repository. It offers the same named purchases and the
 * generic purchase by id, with every callback defaulting to null. It adds a purchase chosen by a
 * PurchaseTypes value from the statically imported constants class.
 */
using System;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using static BridaFen.Pulse.Domain.PurchaseModule.Constants.PurchaseConstants;

namespace BridaFen.Pulse.Domain.PurchaseModule.Services
{
    public interface IPurchaseService
    {
        void PurchaseContinue<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new();

        void PurchaseBattleEnergy<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new();

        void PurchaseEnergy<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new();

        void PurchaseCharacterSlots<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new();

        void PurchaseCardBackSlots<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new();

        void PurchaseRuneSlots<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new();

        void PurchaseSoulSlots<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new();

        /// <summary>
        /// Callbacks here are named successCallback and errorCallback, unlike most other methods,
        /// which matters to callers passing named arguments.
        /// </summary>
        void Purchase<T>(int purchaseId, Action<T> successCallback = null, Action<IErrors> errorCallback = null)
            where T : BaseResponse, new();

        /// <summary>
        /// Enum form of a purchase; the static using lets PurchaseTypes appear without its class
        /// name.
        /// </summary>
        void Purchase<T>(PurchaseTypes purchaseType, Action<T> successCallback = null,
            Action<IErrors> errorCallback = null) where T : BaseResponse, new();
    }
}
