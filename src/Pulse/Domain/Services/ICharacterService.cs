/*
 * Character service contract combining master-data lookups, profile-stat building and player-card
 * queries with asynchronous card actions. Profile lookups take optional flags and an optional
 * IClassBoost, defaulting to false or null, so a plain call needs only an id. Training, evolving,
 * dismissing and rebirth return void and answer through callbacks. In the generic actions callers
 * pick a BaseResponse-derived type with a parameterless constructor.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.Services
{
    /// <summary>
    /// This delegate is separate from the same-named delegate in the Repositories namespace; the
    /// two are distinct types even though their signatures are identical.
    /// </summary>
    public delegate void GamerUpdatedDelegate(IGamer gamer);

    public interface ICharacterService
    {
        CharacterConstants.AffinityAdvantage GetAffinityAdvantage(int attackAffinity, int defenseAffinity);
        CharacterConstants.AffinityAdvantage GetAffinityAdvantage(CharacterConstants.Affinity attackAffinity, CharacterConstants.Affinity defenseAffinity);
        CharacterConstants.Affinity GetAffinityAdvantageTo(CharacterConstants.Affinity affinity);
        ICharacter GetCharacterById(long characterId);
        List<ICharacter> GetCharacterModelListByIds(List<long> gamerCharacterIds);
        /// <summary>
        /// Service counterpart of ICharacterRepository.CreateGamerCharacterProfileStatsWithId, with
        /// the flags and class boost made optional.
        /// </summary>
        ICharacterProfileStats GetCharacterProfileStatsById(long characterId, bool ignoreOwnedCard = false, bool ignoreCardInDeck = false, IClassBoost classBoost = null);
        ICharacterProfileStats GetMaxLevelCharacter(long characterId);
        ILeaderSkill GetLeaderSkillById(long leaderSkillId);
        int GetLevelFromXp(long xp);
        long GetXpForLevel(int level);
        long GetCharacterLevelUpCost(ICharacterProfileStats characterProfileStats, int fromLevel = -1);
        /// <summary>
        /// Both methods reduce a character list to one long value: the highest rarity or the
        /// highest card id.
        /// </summary>
        long GetHighestRarityAmongCharacters(List<ICharacter> characters);
        long GetHighestCardIdAmongCharacters(List<ICharacter> characters);
        void TrainCharacter<T>(long characterId, int levelCount, Action<T> onSuccessCallback,
            Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void EvolveCard<T>(ICharacterProfileStats card, Action<T> onSuccessCallback,
            Action<IErrors> onErrorCallback) where T : BaseResponse, new();

        void DismissCharacters<T>(long[] characterIds, Action<T> onSuccessCallback = null,
            Action<IErrors> onErrorCallback = null) where T : BaseResponse, new();
        void RebirthCard<T>(ICharacterProfileStats card, Action<T> onSuccessCallback,
            Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        /// <summary>
        /// Returns the card profiles matching the caller's predicate, whereas GetPlayerCardProfiles
        /// takes no filter.
        /// </summary>
        List<ICharacterProfileStats> GetPlayerCardsWithPredicate(Predicate<ICharacterProfileStats> findModelPredicate);
        List<ICharacter> GetMasterDataCharacterModels();
        List<ICharacterProfileStats> GetPlayerCardProfiles();
        List<ICharacterProfileStats> GetCharacterProfileListByIds(List<long> characterIds, IClassBoost classBoost = null);
        /// <summary>
        /// Unlike in the repository, the error callback here is optional and defaults to null; the
        /// same holds for TrainSkillLevel.
        /// </summary>
        void TrainFusionLevel(long characterId, int levelUpCount,
            Action<CharacterFusionTrainResponse> onSuccessCallback, Action<IErrors> onErrorCallback = null);
        void TrainSkillLevel(long characterId, int levelUpCount,
            Action<CharacterSkillTrainResponse> onSuccessCallback, Action<IErrors> onErrorCallback = null);
    }
}
