/*
 * Character data contract covering affinity matchups, master-data lookups, level and XP
 * conversion, and server actions on cards. Lookups return their result directly. Training,
 * evolving, dismissing and rebirth return void and report through a success callback or an IErrors
 * callback. In the generic actions the caller chooses the response type T, which must derive from
 * BaseResponse and have a parameterless constructor.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.Repositories
{
    /// <summary>
    /// This delegate is a distinct type from the identically named delegate in the Services
    /// namespace, so one cannot be assigned to the other without wrapping, despite the matching
    /// signatures.
    /// </summary>
    public delegate void GamerUpdatedDelegate(IGamer gamer);

    public interface ICharacterRepository
    {
        /// <summary>
        /// Integer overload of the enum-based check below, for callers that hold raw affinity
        /// values.
        /// </summary>
        CharacterConstants.AffinityAdvantage GetAffinityAdvantage(int attackAffinity, int defenseAffinity);

        CharacterConstants.AffinityAdvantage GetAffinityAdvantage(CharacterConstants.Affinity attackAffinity,
            CharacterConstants.Affinity defenseAffinity);

        CharacterConstants.Affinity GetAffinityAdvantageTo(CharacterConstants.Affinity currentAffinity);
        ICharacterProfileStats CreateGamerCharacterProfileStatsWithId(long characterId, bool ignoreOwnedCard, bool ignoreCardInDeck, IClassBoost classBoost);
        List<ICharacter> GetCharacterModelListByIds(List<long> characterIds);
        ICharacter GetCharacterById(long characterId);
        ILeaderSkill GetLeaderSkillById(long leaderSkillId);
        /// <summary>
        /// GetLevelFromXp and GetXpForLevel convert in opposite directions between an XP total and
        /// a level.
        /// </summary>
        int GetLevelFromXp(long xp);
        long GetXpForLevel(int level);
        long GetCharacterEvolutionById(long characterId);
        long GetCharacterLevelUpCost(ICharacterProfileStats characterProfileStats, int fromLevel = -1);
        void TrainCharacter<T>(long characterId, int levelCount, Action<T> successCallback,
            Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void EvolveCard<T>(ICharacterProfileStats card, Action<T> successCallback,
            Action<IErrors> onErrorCallback) where T : BaseResponse, new();

        /// <summary>
        /// Both callbacks default to null, so callers may dismiss characters without handling the
        /// outcome.
        /// </summary>
        void DismissCharacters<T>(long[] characterIds, Action<T> successCallback = null,
            Action<IErrors> onErrorCallback = null) where T : BaseResponse, new();
        void RebirthCard<T>(ICharacterProfileStats card, Action<T> successCallback,
            Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        List<ICharacter> GetMasterDataCharacterModels();
        /// <summary>
        /// Unlike the generic actions, fusion and skill training have fixed response types.
        /// </summary>
        void TrainFusionLevel(long characterId, int levelUpCount,
            Action<CharacterFusionTrainResponse> onSuccessCallback, Action<IErrors> onErrorCallback);
        void TrainSkillLevel(long characterId, int levelUpCount,
            Action<CharacterSkillTrainResponse> onSuccessCallback, Action<IErrors> onErrorCallback);
    }
}
