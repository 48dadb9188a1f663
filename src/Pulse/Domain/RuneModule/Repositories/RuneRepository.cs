using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.RuneModule.Constants;
using BridaFen.Pulse.Domain.RuneModule.Factories;
using BridaFen.Pulse.Domain.Services;
using Object = System.Object;

namespace BridaFen.Pulse.Domain.RuneModule.Repositories
{
    public class RuneRepository : IRuneRepository
    {
        private readonly IRuneFactory _runeFactory;
        private readonly IGamerService _gamerService;
        private readonly IServerCommunicationService _serverCommunicationService;
        private readonly IDataModelService _dataModelService;
        private List<IRuneProfile> playerRunes;

        public RuneRepository(IRuneFactory runeFactory, IGamerService gamerService, IServerCommunicationService serverCommunicationService, IDataModelService dataModelService)
        {
            _runeFactory = runeFactory;
            _gamerService = gamerService;
            _serverCommunicationService = serverCommunicationService;
            _dataModelService = dataModelService;
        }

        /// <summary>
        /// List of RuneProfiles containing the player rune model plus their database modifications made on the server.
        /// </summary>
        public List<IRuneProfile> PlayerRunes {
            get
            {
                // The cache is rebuilt only when the list is missing or its count differs from the
                // gamer's gear count, so a server change that swaps runes but keeps the count
                // leaves stale profiles here.
                if(playerRunes == null || playerRunes.Count != _gamerService.GetCurrentGamer().Gear.Count)
                {
                    InitializePlayerRunes();
                }
                return playerRunes;
            }
        }

        /// <summary>
        /// Dictionary of stored Runtime selected Rune UUIDs that we use to determine whether a rune has been selected
        /// </summary>
        public Dictionary<RuneConstants.RuneType, Int64> SelectedRuneUUIDs { get; private set; }

        /// <summary>
        /// Gets a RuneProfile by its specific UUID identifier
        /// </summary>
        /// <param name="runeId"></param>
        /// <returns></returns>
        public IRuneProfile GetRuneProfile(Int64 runeId)
        {
            var gearMasterData = _dataModelService.GetDictionaryMasterDataModel<IGear>().Values;
            var gamer = _gamerService.GetCurrentGamer();
            var gamerGear = GetRuneForUUID(runeId, gamer.Gear);
            // First throws if no master entry matches, and if runeId is not in the gamer's gear,
            // gamerGear is null and reading its Id throws a NullReferenceException.
            var master = gearMasterData.Where(x => x.Id == gamerGear.Id).First();
            var retVal =  _runeFactory.BuildRuneProfile(master, gamerGear, runeId);
            return retVal;
        }

        /// <summary>
        /// Gets a RuneProfile by its specific UUID identifier
        /// This is the same as the above method, but we avoid retrieving the master data every time.
        /// </summary>
        /// <param name="runeId"></param>
        /// <param name="gamer"></param>
        /// <param name="gearMasterData"></param>
        /// <returns></returns>
        private IRuneProfile GetRuneProfile(Int64 runeId, IGamer gamer, Dictionary<long, IGear>.ValueCollection gearMasterData)
        {
            var gamerGear = GetRuneForUUID(runeId, gamer.Gear);
            var master = gearMasterData.Where(x => x.Id == gamerGear.Id).First();
            var retVal = _runeFactory.BuildRuneProfile(master, gamerGear, runeId);
            return retVal;
        }

        /// <summary>
        /// Gets the IRuneModel from the master data by ID.
        /// </summary>
        public IRuneModel GetRuneModel(Int64 runeId)
        {
            // The dictionary indexer throws KeyNotFoundException when runeId has no master entry,
            // and no null is returned.
            return _runeFactory.BuildRuneModel(_dataModelService.GetDictionaryMasterDataModel<IGear>()[runeId]);
        }

        /// <summary>
        /// Gets the Gear associated with the Rune's UUID
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="runes"></param>
        /// <returns></returns>
        private IGamerGear GetRuneForUUID(Int64 uuid, Dictionary<Int64, IGamerGear> runes)
        {
            IGamerGear runeProfile = null;
            // TryGetValue leaves the result null on a missing key, so callers get null and not an
            // exception.
            runes.TryGetValue(uuid, out runeProfile);
            return runeProfile;
        }

        /// <summary>
        /// Builds the initial player rune list of profiles
        /// </summary>
        private void InitializePlayerRunes()
        {
            // Every entry in the gamer's gear gets a profile, in the dictionary's key order, so
            // the list count matches Gear.Count and the PlayerRunes cache check passes after this.
            var gamerRunes = _gamerService.GetCurrentGamer().Gear;
            playerRunes = new List<IRuneProfile>();
            var gearMasterData = _dataModelService.GetDictionaryMasterDataModel<IGear>().Values;
            var gamer = _gamerService.GetCurrentGamer();
            // One missing master entry throws out of the loop and leaves playerRunes partly built;
            // the next PlayerRunes read sees a count mismatch and rebuilds.
            foreach (var uuid in gamerRunes.Keys)
            {
                var profile = GetRuneProfile(uuid, gamer, gearMasterData);
                playerRunes.Add(profile);
            }
        }

        /// <summary>
        /// Refreshes the players runes and updates the list of IRuneProfiles with the new UUIDs
        /// </summary>
        /// <param name="charId"></param>
        /// <param name="onSuccessCallback"></param>
        /// <param name="onErrorCallback"></param>
        /// <typeparam name="T"></typeparam>
        public void RefreshRunes<T>(Int64 charId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {

        	// SelectedRuneUUIDs must have been set by InitializeCardRunes first, or this throws.
        	// The last argument is 0 here, while AutoFillRunes sends 1 with the same request type.
        	var request = new RuneRefreshRequest(SelectedRuneUUIDs.Values.ToArray(), charId, 0);
            _serverCommunicationService.SupernovaPostRequest<T>(request, (response) =>
            {
                // The local list is rebuilt before the caller's callback, so the callback already
                // sees the server's new rune state.
                InitializePlayerRunes();
                onSuccessCallback.Invoke(response);
            }, onErrorCallback);
        }

        /// <summary>
        /// Removes the Rune from the client. 
        /// </summary>
        /// <param name="uuids"></param>
        /// <param name="onSuccessCallback"></param>
        /// <param name="onErrorCallback"></param>
        /// <typeparam name="T"></typeparam>
        public void RemoveRune<T>(List<Int64> uuids,  Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
			var request = new RuneRemoveRequest(uuids.ToArray());
            _serverCommunicationService.SupernovaPostRequest<T>(request, (response) =>
            {
                InitializePlayerRunes();
                onSuccessCallback.Invoke(response);
            }, onErrorCallback);

        }

        public void ClearAllRunes<T>(long charId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            // The Characters indexer runs before the null check; if it is a dictionary, a missing
            // charId throws rather than reaching the check.
            var character = _gamerService.GetCurrentGamer().Characters[charId];
			if (character != null)
			{
				List<Int64> equippedGearIds = new List<Int64>();

				// Get all the currently equipped gear from the character's profile.
				foreach (int gearId in character.Gear.Values)
				{
					equippedGearIds.Add(gearId);
				}

                // With nothing equipped, no request is sent and success is reported at once with a
                // null response, so callbacks must accept null.
                if (equippedGearIds.Count > 0)
				{
					// Make a request to the server to clear them all.
					var request = new RuneRemoveRequest(equippedGearIds.ToArray());
                    _serverCommunicationService.SupernovaPostRequest<T>(request, (response) =>
                    {
                        InitializePlayerRunes();
                        onSuccessCallback.Invoke(response);
                    }, onErrorCallback);
                }
                else
                {
                    onSuccessCallback(null);
                }
        	}
        }

        /// <summary>
        /// Request sent to the server with the UUIDs of the runes that are to be sold
        /// </summary>
        /// <param name="runeIds"></param>
        /// <param name="onSuccessCallback"></param>
        /// <param name="onErrorCallback"></param>
        /// <typeparam name="T"></typeparam>
        public void SellRunes<T>(Int64[] runeIds, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
        	RuneSellRequest request = new RuneSellRequest(runeIds);
        	_serverCommunicationService.SupernovaPostRequest<T>(request, (response) =>
        	{
        		InitializePlayerRunes();
        		onSuccessCallback.Invoke(response);
        	}, onErrorCallback);
        }

    	public void AutoFillRunes<T>(ICharacterProfileStats characterStats, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
    	{
    	    // One rune is picked for each RuneType value in the enum; a type with no compatible
    	    // rune is skipped.
    	    IEnumerable<RuneConstants.RuneType> runeTypeEnumList = Enum.GetValues(typeof(RuneConstants.RuneType)).Cast<RuneConstants.RuneType>();

    	    var playersCompatableRunes = RunesForCharacterStats(characterStats);
    	    var requestRuneUUIDs = new List<long>();

    	    foreach (RuneConstants.RuneType type in runeTypeEnumList)
    	    {
    	        // For each type this takes the compatible rune with the highest TotalStats; ties
    	        // keep the earlier order from OrderByDescending, which is a stable sort.
    	        var strongestCompartableRuneOfType = playersCompatableRunes.OrderByDescending(x => x.TotalStats).FirstOrDefault(x => x.RuneType == type);
                if (strongestCompartableRuneOfType != null)
                {
                    requestRuneUUIDs.Add(strongestCompartableRuneOfType.UUID);
                }
    	    }

            // When no compatible rune exists, nothing is sent and success is reported at once
            // with a null response.
            if (requestRuneUUIDs.Count > 0)
          	{
                var request = new RuneRefreshRequest(requestRuneUUIDs.ToArray(),characterStats.Id,1);
                   _serverCommunicationService.SupernovaPostRequest<T>(request, (response) =>
                {
                    InitializePlayerRunes();
                    onSuccessCallback.Invoke(response);
                }, onErrorCallback);
            }
            else
            {
                onSuccessCallback(null);
            }
    	}

    	public void SwapRunes<T>(Int64 originCharId, Int64 targetCharId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
		{
        	RuneSwapRequest request = new RuneSwapRequest(originCharId, targetCharId);
            _serverCommunicationService.SupernovaPostRequest<T>(request, (response) =>
            {
                InitializePlayerRunes();
                onSuccessCallback.Invoke(response);
            }, onErrorCallback);
        }

        /// <summary>
        /// Builds the Stats boost that will be applied to The gamers card and the adventuring card
        /// </summary>
        /// <param name="runeUUID"></param>
        /// <returns></returns>
        public IStatsBoost BuildStatsBoostForRuneProfile(Int64 runeUUID)
        {
            // SingleOrDefault throws if two profiles share a UUID; an unknown UUID gives a null
            // boost.
            var runeProfile = PlayerRunes.SingleOrDefault(x => x.UUID == runeUUID);
            if (runeProfile != null)
            {
                return _runeFactory.BuildStatsBoostForRuneProfile(runeProfile);
            }
            return null;
        }

        /// <summary>
        /// Gets the list of runes available for the specific character
        /// </summary>
        /// <param name="characterStats"></param>
        /// <returns></returns>
        public List<IRuneProfile> RunesForCharacterStats(ICharacterProfileStats characterStats)
        {
            return _runeFactory.RunesForCharacterStats(characterStats, PlayerRunes);
        }

        /// <summary>
        /// Initializes the runes on the player card and selects the previous selected runes
        /// </summary>
        /// <param name="characterStats"></param>
        /// <returns></returns>
        public void InitializeCardRunes(ICharacterProfileStats characterStats)
        {
            // The dictionary is reused and cleared rather than replaced, so references held
            // through SelectedRuneUUIDs see the new selection.
            if (SelectedRuneUUIDs != null)
            {
                ClearSelectedRuneUUIDs();
            }
            else
            {
                SelectedRuneUUIDs = new Dictionary<RuneConstants.RuneType, long>();
            }
            foreach (var runeProfile in characterStats.Runes)
            {
                // Add throws if characterStats.Runes holds two runes of the same RuneType, because
                // only one rune is kept per type.
                SelectedRuneUUIDs.Add(runeProfile.RuneType, runeProfile.UUID);
            }
        }

        /// <summary>
        /// Clears the selected runes
        /// </summary>
        public void ClearSelectedRuneUUIDs()
        {
            SelectedRuneUUIDs.Clear();
        }

        /// <summary>
        /// Selects the runes that will be sent to the server
        /// </summary>
        /// <param name="runetype"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public void SelectRune(RuneConstants.RuneType runetype, Int64 uuid)
        {
            // Add throws if this type is already selected, so unselect the old rune before
            // selecting another of the same type.
            SelectedRuneUUIDs.Add(runetype, uuid);
        }

        /// <summary>
        /// Remove the selected Rune
        /// </summary>
        /// <param name="runetype"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public void UnSelectRune(RuneConstants.RuneType runetype, Int64 uuid)
        {
            // Only the type is used; the uuid argument does not have to match the stored rune.
            SelectedRuneUUIDs.Remove(runetype);
        }
    }
}
