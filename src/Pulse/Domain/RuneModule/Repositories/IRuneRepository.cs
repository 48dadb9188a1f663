/*
 * Rune storage contract, exposing definitions and profiles by id, the player's runes and a
 * per-rune-type selection map. Actions such as remove, clear, sell, auto-fill, swap and refresh
 * are asynchronous and report through caller-typed success callbacks or an IErrors callback.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.RuneModule.Constants;

namespace BridaFen.Pulse.Domain.RuneModule.Repositories
{
    public interface IRuneRepository
    {
        IRuneProfile GetRuneProfile(long runeId);
        IRuneModel GetRuneModel(long runeId);
        void InitializeCardRunes(ICharacterProfileStats characterStats);

        List<IRuneProfile> PlayerRunes { get; }
        /// <summary>
        /// The map is keyed by rune type, so it holds at most one selected UUID per type.
        /// </summary>
        Dictionary<RuneConstants.RuneType, long> SelectedRuneUUIDs { get;  }
        void RemoveRune<T>(List<long> uuids, Action<T> onSuccessCallback,
            Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void ClearAllRunes<T>(long charId, Action<T> onSuccessCallback,
            Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void SellRunes<T>(long[] runeIds, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void AutoFillRunes<T>(ICharacterProfileStats characterStats, Action<T> onSuccessCallback,
            Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void SwapRunes<T>(long originCharId, long targetCharId, Action<T> onSuccessCallback, 
            Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void RefreshRunes<T>(long charId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        
        /// <summary>
        /// Takes a rune UUID, unlike the IRuneFactory method, which takes the profile itself.
        /// </summary>
        IStatsBoost BuildStatsBoostForRuneProfile(long runeUUID);
        /// <summary>
        /// Takes only the character stats, while the factory version also takes the player's rune
        /// list.
        /// </summary>
        List<IRuneProfile> RunesForCharacterStats(ICharacterProfileStats characterStats);
        /// <summary>
        /// Selection and unselection both take the rune type and UUID, matching the key and value
        /// of a SelectedRuneUUIDs entry.
        /// </summary>
        void SelectRune(RuneConstants.RuneType runetype, long uuid);
        void UnSelectRune(RuneConstants.RuneType runetype, long uuid);
    }
}
