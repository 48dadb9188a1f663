/*
 * Contract for per-stage battle settings keyed by StageId. It covers difficulty, energy cost, XP
 * reward and defeat rate, a random gacha offer and chance, and three star-tier reward ids with the
 * round numbers for two and three stars. It also holds deck size, a dupe flag, a class boost, an
 * alternate-mode item count and allowed affinity and class lists.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IStageInfo : IDataModel, IMasterDataModel
    {
        long StageId { get; set; }
        long Difficulty { get; set; }
        int DifficultyMetric { get; set; }
        int EnergyCost { get; set; }
        int XpReward { get; set; }
        double DefeatXPRate { get; set; }
        long RndGachaOfferId { get; set; }
        int RndGachaProbability { get; set; }
        long OneStarRewardId { get; set; }
        long TwoStarRewardId { get; set; }
        long ThreeStarRewardId { get; set; }
        int TwoStarRoundNumber { get; set; }
        int ThreeStarRoundNumber { get; set; }
        int DeckSize { get; set; }
        bool Dupe { get; set; }
        int ClassBoost { get; set; }
        /// <summary>
        /// Get-only typed and string views of the int ClassBoost, followed by its settable double
        /// coefficient.
        /// </summary>
        CharacterConstants.CardClass ClassBoostEnum { get; }
        string ClassBoostString { get; }
        double ClassBoostCoef { get; set; }
        int RequiredAltModeItemNum { get; set; }
        List<int> AllowedAffinity { get; set; }
        List<int> AllowedClass { get; set; }

        /// <summary>
        /// Takes a long star ranking and returns a reward id; the mapping onto the three star
        /// reward ids is left to implementers.
        /// </summary>
        long GetRewardIdByStars(long ranking);
    }
}
