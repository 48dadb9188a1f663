/*
 * Exposes essence operations to callers by forwarding every call and property read to an
 * IEssenceRepository supplied at construction. It holds no state of its own. The essence list, the
 * per-stat selection and the counts changed by selecting all live in the repository. Sell and
 * equip callbacks reach the caller through the repository's server requests.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.EssenceModule.Repository;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.EssenceModule.Service
{
    public class EssenceService : IEssenceService
    {
        private IEssenceRepository _essenceRepository;

        public List<IGamerSoul> PlayerEssences
        {
            get { return _essenceRepository.PlayerEssences; }
        }

        /// <summary>
        /// Read through on every access, so after InitializePlayerEssences replaces the
        /// repository's dictionary this returns the new one.
        /// </summary>
        public Dictionary<CharacterConstants.StatsType, long> SelectedEssenceUUIDs
        {
            get { return _essenceRepository.SelectedEssenceUUIDs; }
        }

        public EssenceService(IEssenceRepository essenceRepository)
        {
            // Failing at construction means no forwarding method needs its own null check.
            if (essenceRepository == null)
            {
                throw new System.ArgumentNullException("IEssenceRepository == null");
            }

            _essenceRepository = essenceRepository;
        }

        public void InitializePlayerEssences()
        {
            _essenceRepository.InitializePlayerEssences();
        }

        public ISouls GetEssenceModelById(long essenceId)
        {
            return _essenceRepository.GetEssenceModelById(essenceId);
        }

        public void SellEssences<T>(long[] essenceIds, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            _essenceRepository.SellEssences(essenceIds, onSuccessCallback, onErrorCallback);
        }

        /// <summary>
        /// Equips on the given character the essences chosen through SelectEssence, so selections
        /// must be made before this call.
        /// </summary>
        public void InsertEssence<T>(long charId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            _essenceRepository.InsertEssence(charId, onSuccessCallback, onErrorCallback);
        }

        public void SelectEssence(CharacterConstants.StatsType stat, long uuid)
        {
            _essenceRepository.SelectEssence(stat, uuid);
        }

        public void UnSelectEssence(CharacterConstants.StatsType stat, long uuid)
        {
            _essenceRepository.UnSelectEssence(stat, uuid);
        }

        public void ClearSelectedUUIDs()
        {
            _essenceRepository.ClearSelectedUUIDs();
        }

        public IGamerSoul GetGamerSoulById(long essenceId)
        {
            return _essenceRepository.GetGamerSoulById(essenceId);
        }
    }
}
