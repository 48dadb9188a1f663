using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.RuneModule.Constants;
using BridaFen.Pulse.Domain.RuneModule.Repositories;

namespace BridaFen.Pulse.Domain.RuneModule.Services
{
    /// <summary>
    /// A thin front over the repository. It adds only the null check at construction and the
    /// single-uuid RemoveRune overload.
    /// </summary>
    public class RuneService : IRuneService
    {
        private readonly IRuneRepository _runeRepository;

        public RuneService(IRuneRepository runeRepository)
        {
            if (runeRepository == null)
            {
                // Failing here makes a missing repository show up at construction rather than on
                // the first call.
                throw new ArgumentNullException("IRuneRepository == null");
            }

            _runeRepository = runeRepository;
        }

        public List<IRuneProfile> PlayerRunes
        {
            get { return _runeRepository.PlayerRunes; }
        }

        public Dictionary<RuneConstants.RuneType, Int64> SelectedRuneUUIDs
        {
            get { return _runeRepository.SelectedRuneUUIDs; }
        }


        public IRuneProfile GetRuneProfile(Int64 runeId)
        {
            return _runeRepository.GetRuneProfile(runeId);
        }

        public IRuneModel GetRuneModel(Int64 runeId)
        {
            return _runeRepository.GetRuneModel(runeId);
        }

        public void InitializeCardRunes(ICharacterProfileStats characterStats)
        {
            _runeRepository.InitializeCardRunes(characterStats);
        }

        /// <summary>
        /// Refreshes the runes from within the RuneSwapping process
        /// </summary>
        /// <param name="onSuccessCallback"></param>
        /// <param name="onErrorCallback"></param>
        /// <typeparam name="T"></typeparam>
        public void RefreshRunes<T>(ICharacterProfileStats stats, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            // Only stats.Id is sent; the runes sent come from the repository's SelectedRuneUUIDs,
            // not from stats.
            _runeRepository.RefreshRunes(stats.Id, onSuccessCallback, onErrorCallback);
        }

        /// <summary>
        /// Removes the player rune via the servers from the client, updates the repository list with new uuids
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="onSuccessCallback"></param>
        /// <param name="onErrorCallback"></param>
        public void RemoveRune<T>(Int64 uuid, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            // Wraps the single uuid in a one-item list so removing one rune and removing many
            // share the same request path.
            this.RemoveRune<T>(new List<Int64>(){uuid}, onSuccessCallback, onErrorCallback);
        }

        /// <summary>
        /// Removes multiple Runes from the client and updates the repository list with the new uuids
        /// </summary>
        /// <param name="uuids"></param>
        /// <param name="onSuccessCallback"></param>
        /// <param name="onErrorCallback"></param>
        public void RemoveRune<T>(List<Int64> uuids,  Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            _runeRepository.RemoveRune(uuids, onSuccessCallback, onErrorCallback);
        }

        /// <summary>
        /// Tell the server to Remove all equipped runes from a given character
        /// </summary>
        /// <param name="charId"></param>
        /// <param name="OnRemoveAllRunesSuccess"></param>
        /// <param name="OnRemoveAllRunesFailure"></param>
        /// <typeparam name="T"></typeparam>
        public void ClearAllRunes<T>(long charId, Action<T> OnRemoveAllRunesSuccess, Action<IErrors> OnRemoveAllRunesFailure) where T : BaseResponse, new()
        {
            // If the character has nothing equipped, success is called with a null response and no
            // server call is made.
            _runeRepository.ClearAllRunes(charId, OnRemoveAllRunesSuccess, OnRemoveAllRunesFailure);
        }

        /// <summary>
        /// Sends the request to the server to sell the rune
        /// </summary>
        /// <param name="runeIds"></param>
        /// <param name="onSuccessCallback"></param>
        /// <param name="onErrorCallback"></param>
        /// <typeparam name="T"></typeparam>
        public void SellRunes<T>(Int64[] runeIds, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            _runeRepository.SellRunes(runeIds, onSuccessCallback, onErrorCallback);
        }

        /// <summary>
        /// Automatically fills the character with the selected runes 
        /// </summary>
        public void AutoFillRunes<T>(ICharacterProfileStats characterStats, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback)  where T : BaseResponse, new()
        {
            // The runes come from the strongest compatible rune of each type, not from
            // SelectedRuneUUIDs. If none are compatible, no callback fires.
            _runeRepository.AutoFillRunes(characterStats, onSuccessCallback, onErrorCallback);
        }

        public void SwapRunes<T>(Int64 originCharId, Int64 targetCharId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
    	{
            _runeRepository.SwapRunes(originCharId, targetCharId, onSuccessCallback, onErrorCallback);
        }

        /// <summary>
        /// Builds the Stats boost that will be applied to The gamers card and the adventuring card
        /// </summary>
        /// <param name="runeUUID"></param>
        /// <returns></returns>
        public IStatsBoost BuildStatsBoostForRuneProfile(Int64 runeUUID)
        {
            return _runeRepository.BuildStatsBoostForRuneProfile(runeUUID);
        }

        /// <summary>
        /// Gets the list of available runes for the character based on class and affinity
        /// </summary>
        /// <param name="characterStats"></param>
        /// <returns></returns>
        public List<IRuneProfile> RunesForCharacterStats(ICharacterProfileStats characterStats)
        {
            return _runeRepository.RunesForCharacterStats(characterStats);
        }

        /// <summary>
        /// Select a rune to be placed into the Character
        /// </summary>
        /// <param name="runetype"></param>
        /// <param name="uuid"></param>
        public void SelectRune(RuneConstants.RuneType runetype, Int64 uuid)
        {
            // Throws if a rune of the same type is already selected; call UnSelectRune first.
            _runeRepository.SelectRune(runetype, uuid);
        }

        /// <summary>
        /// Unselect a rune to be placed into the Character
        /// </summary>
        /// <param name="runetype"></param>
        /// <param name="uuid"></param>
        public void UnSelectRune(RuneConstants.RuneType runetype, Int64 uuid)
        {
             // Only runetype decides what is removed; uuid is ignored.
             _runeRepository.UnSelectRune(runetype, uuid);
        }
    }
}
