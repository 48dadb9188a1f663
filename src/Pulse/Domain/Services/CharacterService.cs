namespace BridaFen.Pulse.Domain.Services
{
    using System.Collections.Generic;
    using System;
    using System.Linq;
    using BridaFen.Pulse.Domain.MasterDataModule.Services;
    using BridaFen.Pulse.Domain.Models;
    using BridaFen.Pulse.Domain.Network.Services;
    using BridaFen.Pulse.Domain.Networking.Requests;
    using BridaFen.Pulse.Domain.Networking.Responses;
    using BridaFen.Pulse.Domain.Repositories;
    using BridaFen.Pulse.Domain.GamerModule;
    using BridaFen.Pulse.Domain.RuneModule;
    using BridaFen.Pulse.Domain.GamerModule.Constants;

    /// <summary>
    /// Responsible for retrieving information and calling server API's regarding <see cref="T:ICharacter"/> and <see cref="T:ICharacterProfileStats"/> models.
    /// </summary>
    public class CharacterService : ICharacterService
    {
        private ICharacterRepository _characterRepository;
        private IGamerService _gamerService;

        /// <summary>
        /// Initializes a new instance of the <see cref="CharacterService"/> class.
        /// </summary>
        /// <param name="characterRepository">An instance of the <see cref="T:ICharacterRepository"/> that provides the character services.</param>
        public CharacterService(ICharacterRepository characterRepository, IGamerService gamerService)
        {
            this._characterRepository = characterRepository;
            this._gamerService = gamerService;
        }

        /// <summary>
        /// Gets the affinity advantage between two affinity ids.
        /// </summary>
        /// <returns>The affinity advantage.</returns>
        /// <param name="attackAffinity">Attack affinity id.</param>
        /// <param name="defenseAffinity">Defense affinity id.</param>
        public CharacterConstants.AffinityAdvantage GetAffinityAdvantage(int attackAffinity, int defenseAffinity)
        {
            return _characterRepository.GetAffinityAdvantage(attackAffinity, defenseAffinity);
        }

        /// <summary>
        /// Gets the affinity advantage between two affinities.
        /// </summary>
        /// <returns>The affinity advantage.</returns>
        /// <param name="attackAffinity">Attack affinity.</param>
        /// <param name="defenseAffinity">Defense affinity.</param>
        public CharacterConstants.AffinityAdvantage GetAffinityAdvantage(CharacterConstants.Affinity attackAffinity, CharacterConstants.Affinity defenseAffinity)
        {
            return _characterRepository.GetAffinityAdvantage(attackAffinity, defenseAffinity);
        }

        /// <summary>
        /// Gets the affinity advantage to opponent's affinity.
        /// </summary>
        /// <returns>The affinity advantage to.</returns>
        /// <param name="affinity">Affinity.</param>
        public CharacterConstants.Affinity GetAffinityAdvantageTo(CharacterConstants.Affinity affinity)
        {
            return _characterRepository.GetAffinityAdvantageTo(affinity);
        }

        /// <summary>
        /// Gets the <see cref="T:ICharacter"/> for the specified character id.
        /// </summary>
        public ICharacter GetCharacterById(long characterId)
        {
            return this._characterRepository.GetCharacterById(characterId);
        }

        /// <summary>
        /// Gets the leader skill by identifier.
        /// </summary>
        /// <returns>The leader skill by identifier.</returns>
        /// <param name="leaderSkillId">Leader skill identifier.</param>
        public ILeaderSkill GetLeaderSkillById(long leaderSkillId)
        {
            return _characterRepository.GetLeaderSkillById(leaderSkillId);
        }

        /// <summary>
        /// Gets the <see cref="T:ICharacterProfileStats"/> for the specified character id.
        /// </summary>
        public ICharacterProfileStats GetCharacterProfileStatsById(long characterId, bool ignoreOwnedCard = false, bool ignoreCardInDeck = false, IClassBoost classBoost = null)
        {
            // Id 0 is treated as "no character" and returns null without asking the repository.
            if (characterId == 0L)
            {
                return null;
            }
            var characterProfileStats = this._characterRepository.CreateGamerCharacterProfileStatsWithId(characterId, ignoreOwnedCard, ignoreCardInDeck, classBoost);

            if(characterProfileStats != null)
            {
                // Each profile gets a back-reference to this service, set only when the repository
                // returned one.
                characterProfileStats.CharacterService = this;
            }

            return characterProfileStats;
        }

        /// <summary>
        /// Gets the character raised to its level cap before fusion; fusion and skill level stay
        /// at their base values, and callers that show a skill level pass their own.
        /// </summary>
        /// <returns>The max level character.</returns>
        /// <param name="characterId">Character identifier.</param>
        public ICharacterProfileStats GetMaxLevelCharacter(long characterId)
        {
            // Both ignore flags are true, so stats are built whether or not the card is owned or
            // in a deck.
            var characterProfileStats = GetCharacterProfileStatsById(characterId, true, true);
            // Throws when characterId is 0 or unknown, because the profile is then null; only the
            // level is raised here.
            characterProfileStats.Level = characterProfileStats.MinMaxLevel;

            return characterProfileStats;
        }

        public List<ICharacter> GetCharacterModelListByIds(List<long> gamerCharacterIds)
        {
            return this._characterRepository.GetCharacterModelListByIds(gamerCharacterIds);
        }

        public long GetCharacterLevelUpCost(ICharacterProfileStats characterProfileStats, int fromLevel = -1)
        {
            return this._characterRepository.GetCharacterLevelUpCost(characterProfileStats, fromLevel);
        }
        
        public long GetHighestRarityAmongCharacters(List<ICharacter> characters)
        {
            // Starts at 0, so an empty list gives 0 and rarities below 0 are never returned.
            long rarity = 0;
            foreach(var character in characters)
            {
                rarity = Math.Max(rarity, character.Rarity);
            }
            
            return rarity;
        }
        
        public long GetHighestCardIdAmongCharacters(List<ICharacter> characters)
        {
            // Same as the rarity scan: an empty list gives 0.
            long id = 0;
            foreach(var character in characters)
            {
                id = Math.Max(id, character.Id);
            }
            
            return id;
        }
        
        public void TrainCharacter<T>(long characterId, int levelCount, Action<T> successCallback, Action<IErrors> onErrorCallback) where T: BaseResponse, new()
        {
            _characterRepository.TrainCharacter(characterId, levelCount, successCallback, onErrorCallback);
        }

        public void EvolveCard<T>(ICharacterProfileStats card, Action<T> successCallback, Action<IErrors> onErrorCallback) where T: BaseResponse, new()
        {
            _characterRepository.EvolveCard(card, successCallback, onErrorCallback);
        }

        public void DismissCharacters<T>(long[] characterIds, Action<T> successCallback = null, Action<IErrors> onErrorCallback = null) where T: BaseResponse, new()
        {
            _characterRepository.DismissCharacters(characterIds, successCallback, onErrorCallback);
        }

        public void RebirthCard<T>(ICharacterProfileStats card, Action<T> successCallback, Action<IErrors> onErrorCallback) where T: BaseResponse, new()
        {
            _characterRepository.RebirthCard(card, successCallback, onErrorCallback);
        }

        public List<ICharacterProfileStats> GetPlayerCardsWithPredicate(Predicate<ICharacterProfileStats> findModelPredicate)
        {
            return GetPlayerCardProfiles().FindAll(x =>
            {
                return findModelPredicate(x);
            });
        }

        public List<ICharacter> GetMasterDataCharacterModels()
        {
            return this._characterRepository.GetMasterDataCharacterModels();
        }

        /// <summary>
        /// Gets all the cards the player owns.
        /// </summary>
        /// <returns>List of the player's owned cards</returns>
        public List<ICharacterProfileStats> GetPlayerCardProfiles()
        {   
            // Profiles are built from the gamer's owned character ids, so unowned master-data
            // cards never appear.
            var playerCards = _gamerService.GetGamerCharacterIdsList();
            
            return GetCharacterProfileListByIds(playerCards);
        }
        
        /// <summary>
        /// Gets the character models with the specified characterIds.
        /// </summary>
        /// <returns>The character with ids.</returns>
        /// <param name="characterIds">Character identifiers.</param>
        public List<ICharacterProfileStats> GetCharacterProfileListByIds(List<long> characterIds, IClassBoost classBoost = null)
        {
            var characterProfiles = new List<ICharacterProfileStats>();            
            for (int i = 0; i < characterIds.Count; i++)
            {  
                var characterProfile = GetCharacterProfileStatsById(characterIds[i], false, false, classBoost);
                
                // Ids that yield no profile, including 0, are skipped, so the result can be
                // shorter than the input.
                if (characterProfile != null)
                {
                    characterProfiles.Add(characterProfile);
                }                 
            }
            
            return characterProfiles;
        }

        public void TrainFusionLevel(long characterId, int levelUpCount, Action<CharacterFusionTrainResponse> onSuccessCallback, Action<IErrors> onErrorCallback = null)
        {
            _characterRepository.TrainFusionLevel(characterId, levelUpCount, onSuccessCallback, onErrorCallback);
        }

        public void TrainSkillLevel(long characterId, int levelUpCount, Action<CharacterSkillTrainResponse> onSuccessCallback, Action<IErrors> onErrorCallback = null)
        {
            _characterRepository.TrainSkillLevel(characterId, levelUpCount, onSuccessCallback, onErrorCallback);
        }

        /// <summary>
        /// Gets the gear for character at specified gear index.
        /// </summary>
        /// <param name="index">Action.</param>
        public IRuneProfile GetEquipmentAtIndex(int index, long characterId)
        {
            // Souls and gear are taken from the current gamer; a missing gamer throws here.
            IGamer gamer = _gamerService.GetCurrentGamer();
            return GetEquipmentAtIndex(index, characterId, gamer.Souls, gamer.Gear);
        }

        /// <summary>
        /// Gets the current level for the given XP.  
        /// </summary>
        /// <returns>The level from xp.</returns>
        /// <param name="xp">Experience points.</param>
        public int GetLevelFromXp(long xp)
        {
            return _characterRepository.GetLevelFromXp(xp);
        }

        /// <summary>
        /// Gets the xp needed for the specified level.
        /// </summary>
        /// <returns>The xp for the level.</returns>
        /// <param name="level">current level.</param>
        public long GetXpForLevel(int level)
        {
            return _characterRepository.GetXpForLevel(level);
        }

        /// <summary>
        /// Gets the gear for character at specified gear index.
        /// </summary>
        /// <returns>The gear at index.</returns>
        /// <param name="index">Action.</param>
        /// <param name="characterId">Character identifier.</param>
        /// <param name="souls">Souls from gamer.</param>
        /// <param name="gear">Gear from gamer.</param>
        public IRuneProfile GetEquipmentAtIndex(int index, long characterId, Dictionary<long, IGamerSoul> souls, Dictionary<long, IGamerGear> gear)
        {
            // Always returns null whatever the arguments.
            return null;
        }
    }
}
