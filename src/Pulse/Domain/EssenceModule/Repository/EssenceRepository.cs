/*
 * Keeps the player's working list of essences and the current per-stat selection, and sends sell
 * and equip requests to the server. The list is built lazily from the current gamer's Souls on
 * first access, or rebuilt by InitializePlayerEssences, which also resets the selection.
 * SelectEssence and UnSelectEssence adjust the Num of the matching list entry and record or drop
 * the stat's UUID. InsertEssence then sends that selection for a character.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Services;

namespace BridaFen.Pulse.Domain.EssenceModule.Repository
{
    public class EssenceRepository : IEssenceRepository
    {
        private IGamerService _gamerService;
        private IServerCommunicationService _serverCommunicationService;
        private IDataModelService _dataModelService;

        /// <summary>
        /// Null until first read or an explicit initialize; the PlayerEssences getter fills it on
        /// demand.
        /// </summary>
        private List<IGamerSoul> playerEssences;
        public List<IGamerSoul> PlayerEssences
        {
            get
            {
                if (playerEssences == null)
                {
                    InitializePlayerEssences();
                }

                return playerEssences;
            }
        }

        /// <summary>
        /// Maps each stat to at most one chosen essence UUID, using StatsTypeComparer for key
        /// equality.
        /// </summary>
        public Dictionary<CharacterConstants.StatsType, long> SelectedEssenceUUIDs { get; private set; }

        public EssenceRepository(IGamerService gamerService, 
            IServerCommunicationService serverCommunicationService,
            IDataModelService dataModelService)
        {
            _gamerService = gamerService;
            _serverCommunicationService = serverCommunicationService;
            _dataModelService = dataModelService;
            SelectedEssenceUUIDs = new Dictionary<CharacterConstants.StatsType, long>(new CharacterConstants.StatsTypeComparer());
        }

        public void InitializePlayerEssences()
        {
            IGamer gamer = _gamerService.GetCurrentGamer();
            playerEssences = new List<IGamerSoul>();
            // Each entry is the Clone() result of a soul, cast to GamerSoul; the cast throws
            // InvalidCastException if Clone returns another type.
            foreach (long essenceId in gamer.Souls.Keys)
            {
                playerEssences.Add((GamerSoul) gamer.Souls[essenceId].Clone());
            }

            // A new dictionary replaces the old one, so references held to the previous selection
            // no longer see later changes.
            SelectedEssenceUUIDs = new Dictionary<CharacterConstants.StatsType, long>(new CharacterConstants.StatsTypeComparer());
        }

        public ISouls GetEssenceModelById(long essenceId)
        {
            return _dataModelService.GetMasterDataModelEntryById<ISouls>(essenceId);
        }

        public void SellEssences<T>(long[] essenceIds, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            EssenceSellRequest request = new EssenceSellRequest(essenceIds);

            _serverCommunicationService.SupernovaPostRequest(request, onSuccessCallback, onErrorCallback);
        }
        public void InsertEssence<T>(long charId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            // Sends whatever SelectEssence has recorded at the time of the call, so selections
            // must be made before this.
            EssenceEquipRequest request = new EssenceEquipRequest(charId, SelectedEssenceUUIDs);

            _serverCommunicationService.SupernovaPostRequest(request, onSuccessCallback, onErrorCallback);
        }

        public void ClearSelectedUUIDs()
        {
            SelectedEssenceUUIDs.Clear();
        }

        public void SelectEssence(CharacterConstants.StatsType stat, long uuid)
        {
            IGamerSoul soul = FindSoul(uuid);

            if (soul != null)
            {
                // Num counts the copies still available: with Num 3, selecting gives 2 and
                // unselecting the same UUID restores 3. An unknown UUID leaves counts alone but is
                // still recorded for the stat.
                soul.Num = soul.Num - 1;
            }

            SelectedEssenceUUIDs[stat] = uuid;
        }

        public void UnSelectEssence(CharacterConstants.StatsType stat, long uuid)
        {
            IGamerSoul soul = FindSoul(uuid);

            if (soul != null)
            {
                soul.Num = soul.Num + 1;
            }

            // Remove drops the stat's entry whatever UUID it holds, and does nothing if the stat
            // has no entry.
            SelectedEssenceUUIDs.Remove(stat);
        }

        private IGamerSoul FindSoul(long id)
        {
            // Reads through the property so a first lookup triggers initialization, then scans
            // linearly and returns the first match or null.
            for (int i = 0; i < PlayerEssences.Count; i++)
            {
                if (PlayerEssences[i].Id == id)
                {
                    return PlayerEssences[i];
                }
            }

            return null; 
        }


        public IGamerSoul GetGamerSoulById(long essenceId)
        {
            return FindSoul(essenceId);
        }
    }
}
