/*
 * Contract for soul fusion slot rules. For each stat it holds a double increment and the rarity,
 * class and affinity requirements a soul must match. Lookup methods keyed by
 * CharacterConstants.StatsType return those requirements as raw numbers, typed enums or strings,
 * along with a slot bonus value.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.Models
{
    public interface ISoulFusion : IDataModel, IMasterDataModel
    {
        long Id { get; set; }
        /// <summary>
        /// HP, attack, defense, magic attack and magic defense each have an increment plus rarity,
        /// class and affinity requirements; speed has only an increment.
        /// </summary>
        double HpIncrement { get; set; }
        long HpRarityReq { get; set; }
        int HpClassReq { get; set; }
        int HpAffinityReq { get; set; }
        double AttackIncrement { get; set; }
        long AttackRarityReq { get; set; }
        int AttackClassReq { get; set; }
        int AttackAffinityReq { get; set; }
        double DefenseIncrement { get; set; }
        long DefenseRarityReq { get; set; }
        int DefenseClassReq { get; set; }
        int DefenseAffinityReq { get; set; }
        double MagicAttackIncrement { get; set; }
        long MagicAttackRarityReq { get; set; }
        int MagicAttackClassReq { get; set; }
        int MagicAttackAffinityReq { get; set; }
        double MagicDefenseIncrement { get; set; }
        long MagicDefenseRarityReq { get; set; }
        int MagicDefenseClassReq { get; set; }
        int MagicDefenseAffinityReq { get; set; }
        double SpeedIncrement { get; set; }

        /// <summary>
        /// Class and affinity fields are ints but the raw getters return long; the Enum and String
        /// variants return typed and text forms of the same requirement.
        /// </summary>
        long GetAffinityRequirement(CharacterConstants.StatsType stats);
        CharacterConstants.Affinity GetAffinityRequirementEnum(CharacterConstants.StatsType stats);
        string GetAffinityRequirementString(CharacterConstants.StatsType stats);
        long GetClassRequirement(CharacterConstants.StatsType stats);
        CharacterConstants.CardClass GetClassRequirementEnum(CharacterConstants.StatsType stats);
        string GetCardClassRequirementString(CharacterConstants.StatsType stats);
        long GetRarityRequirement(CharacterConstants.StatsType stats);
        /// <summary>
        /// Bonus for one stat as a double, keyed by the same StatsType as the requirement getters.
        /// </summary>
        double GetSlotBonusValue(CharacterConstants.StatsType stats);
    }
}
