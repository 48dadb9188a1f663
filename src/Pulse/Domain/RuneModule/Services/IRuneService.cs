/*
 * Rune service contract with the same lookups, player rune list and selection map as the
 * repository. It adds a RemoveRune overload for a single UUID, and its RefreshRunes takes
 * character stats instead of a character id. Actions report asynchronously through caller-typed
 * success callbacks or an IErrors callback.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.RuneModule.Constants;

namespace BridaFen.Pulse.Domain.RuneModule.Services
{
    public interface IRuneService
    {
        List<IRuneProfile> PlayerRunes { get; }
        Dictionary<RuneConstants.RuneType, long> SelectedRuneUUIDs { get;  }
        IRuneProfile GetRuneProfile(long runeId);
        IRuneModel GetRuneModel(long runeId);
        void InitializeCardRunes(ICharacterProfileStats characterStats);

        void RefreshRunes<T>(ICharacterProfileStats stats, Action<T> onSuccessCallback,
            Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        /// <summary>
        /// Single-UUID overload; the list overload below removes several runes in one call.
        /// </summary>
        void RemoveRune<T>(long uuid, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void RemoveRune<T>(List<long> uuids, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void ClearAllRunes<T>(long charId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        /// <summary>
        /// Rune ids are passed here as an array, while RemoveRune takes a List.
        /// </summary>
        void SellRunes<T>(long[] runeIds, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void AutoFillRunes<T>(ICharacterProfileStats characterStats, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void SwapRunes<T>(long originCharId, long targetCharId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        IStatsBoost BuildStatsBoostForRuneProfile(long runeUUID);
        List<IRuneProfile> RunesForCharacterStats(ICharacterProfileStats characterStats);
        void SelectRune(RuneConstants.RuneType runetype, long uuid);
        /// <summary>
        /// Like SelectRune, this takes both the type key and the UUID value of a SelectedRuneUUIDs
        /// entry.
        /// </summary>
        void UnSelectRune(RuneConstants.RuneType runetype, long uuid);
    }
}
