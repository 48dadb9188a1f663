/*
 * Describes a gamer-owned character's computed profile. It is itself an ICharacter and a cloneable
 * data model, and adds a character service, enemy stats, runes, essences, soul fusion, level and
 * XP progress, base and awaken stats with boosts, and status flags. Rune stats are added or
 * removed one stats boost at a time, and the boosted stats list and boost values map share the
 * StatsType key.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.RuneModule;
using BridaFen.Pulse.Domain.Services;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface ICharacterProfileStats : ICloneable, IDataModel, ILocalizedDataModel, IMasterDataModel, ICharacter 
    {
        #region Data

        /// <summary>
        /// Settable, and the factory method that creates profiles takes no service argument.
        /// </summary>
        ICharacterService CharacterService { get; set; }

        #endregion Data

        #region Variables

        IEnemyCharacterStats EnemyCharacterStats { get; set; }

        /// <summary>
        /// Read-only flag beside the settable EnemyCharacterStats; the per-stat enemy values below
        /// are nullable ints.
        /// </summary>
        bool ContainsEnemyCharacterStats { get; }

        ISoulFusion SoulFusion { get; }

        List<IRuneProfile> Runes { get; }

        Dictionary<CharacterConstants.StatsType, ISouls> Essences { get; }

        /// <summary>
        /// Level is settable, while LevelMax, the XP values and the progress percentage are
        /// read-only.
        /// </summary>
        int Level { get; set; }

        int LevelMax { get; }

        bool IsMaxLevel { get; }

        float CurrentLevelProgressPercentage { get; }

        int Fusion { get; }

        int BaseHp { get; }

        int BaseAttack { get; }

        int BaseDefense { get; }

        int BaseMagicAttack { get; }

        int BaseMagicDefense { get; }

        int BaseAgility { get; }

        /// <summary>
        /// Awaken stats and awaken boosts each come as six read-only ints, one for each of the six
        /// base stats above.
        /// </summary>
        int AwakenHp { get; }

        int AwakenAttack { get; }

        int AwakenDefense { get; }

        int AwakenMagicAttack { get; }

        int AwakenMagicDefense { get; }

        int AwakenAgility { get; }

        int AwakenHpBoost { get; }

        int AwakenAttackBoost { get; }

        int AwakenDefenseBoost { get; }

        int AwakenMagicAttackBoost { get; }

        int AwakenMagicDefenseBoost { get; }

        int AwakenAgilityBoost { get; }

        /// <summary>
        /// Nullable, unlike the base and awaken stats, and the sixth enemy stat is named Speed
        /// where the others use Agility.
        /// </summary>
        int? EnemyCharacterStatsHP { get; }

        int? EnemyCharacterStatsAttack { get; }

        int? EnemyCharacterStatsDefense { get; }

        int? EnemyCharacterStatsMagicAttack { get; }

        int? EnemyCharacterStatsMagicDefense { get; }

        int? EnemyCharacterStatsSpeed { get; }

        /// <summary>
        /// All XP values are long while Level is int.
        /// </summary>
        long Xp { get; }

        long XpCurrentLevel { get; }

        long XpNextLevel { get; }

        long XpGainedInCurrentLevel { get; }

        long XpRemainingToNextLevel { get; }

        long XpBetweenCurrentAndNextLevel { get; }

        bool IsInDeck { get; }

        bool IsAwaken { get; }

        bool IsAbsolved { get; }

        bool IsEvolvable { get; }

        bool IsMaxFused { get; }

        bool CanBeReborn { get; }

        int SkillCounter { get; }

        /// <summary>
        /// ObtainedAt is an int, and DateAquired is a DateTime.
        /// </summary>
        int ObtainedAt { get; }

        DateTime DateAquired { get; }

        float CharacterLevelPower { get; }

        int ActiveSkillLevel { get; }

        bool ClassBoosted { get; }

        /// <summary>
        /// Settable map from stat type to a double boost value; GetBoostedStats returns a list of
        /// the same key type.
        /// </summary>
        Dictionary<CharacterConstants.StatsType, double> BoostsValues { get; set; }
        
        #endregion Variables

        #region Methods

        /// <summary>
        /// AddRuneStats and RemoveRuneStats take the same IStatsBoost type.
        /// </summary>
        void AddRuneStats(IStatsBoost statsBoost);

        void RemoveRuneStats(IStatsBoost statsBoost);

        List<CharacterConstants.StatsType> GetBoostedStats();

        #endregion Methods
    }
}
