/*
 * Sends purchase requests for continues, energy, battle energy, and extra character, card back,
 * rune and soul slots, each decoding into a caller-chosen response type. A generic purchase takes
 * a numeric id instead. Both callbacks are required on every method.
 */
using System;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.PurchaseModule.Repositories
{
    public interface IPurchaseRepository
    {
        /// <summary>
        /// The new() constraint lets an implementation create the T response with its parameterless
        /// constructor.
        /// </summary>
        void PurchaseContinue<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError)
            where T : BaseResponse, new();

        void PurchaseEnergy<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError)
            where T : BaseResponse, new();

        void PurchaseBattleEnergy<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError)
            where T : BaseResponse, new();

        void PurchaseCharacterSlots<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError)
            where T : BaseResponse, new();

        void PurchaseCardBackSlots<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError)
            where T : BaseResponse, new();

        void PurchaseRuneSlots<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError)
            where T : BaseResponse, new();

        void PurchaseSoulSlots<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError)
            where T : BaseResponse, new();

        /// <summary>
        /// Generic form: the purchase is named by an int id rather than by a dedicated method.
        /// </summary>
        void Purchase<T>(int purchaseId, Action<T> successCallback, Action<IErrors> errorCallback)
            where T : BaseResponse, new();
    }
}
