/*
 * Contract for a primitive skill record holding numeric parameters, trigger count, probability,
 * duration, level-up settings, source ids, animation, effect and handler ids, and int codes for
 * skill, stat, target and source types. Get-only members turn those codes into typed enums and
 * boolean classifications. One method computes a coefficient from a level and a character.
 */
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IPrimitiveSkill : IDataModel, IMasterDataModel
    {
        long Id { get; set; }
        string Name { get; set; }
        double ParamA { get; set; }
        double ParamB { get; set; }
        int NumTriggers { get; set; }
        double Prob { get; set; }
        int Duration { get; set; }
        string LvlUpParam { get; set; }
        double XLvl2 { get; set; }
        double XLvl3 { get; set; }
        double XLvl4 { get; set; }
        double XLvl5 { get; set; }
        List<long> SourceIds { get; set; }
        int AnimationId { get; set; }
        long EffectId { get; set; }
        long HandlerId { get; set; }
        int SkillType { get; set; }
        int SkillStat { get; set; }
        int TargetStat { get; set; }
        /// <summary>
        /// Buff holds strings while Remove holds long ids.
        /// </summary>
        List<string> Buff { get; set; }
        List<long> Remove { get; set; }
        int TargetType { get; set; }
        int SourceType { get; set; }
        int AffinityAffected { get; set; }
        int ClassAffected { get; set; }
        /// <summary>
        /// Get-only derived members: the resolved visual effect, typed enum views of the int codes
        /// above, and boolean classifications of the skill.
        /// </summary>
        IBattleVisualEffect BattleVisualEffect { get; }
        BattleConstants.PrimitiveSkillType SkillTypeEnum { get; }
        BattleConstants.SkillTargetType TargetTypeEnum { get; }
        CharacterConstants.StatsType SkillStatTypeEnum { get; }
        CharacterConstants.TargetStatType TargetStatTypeEnum { get; }
        CharacterConstants.SourceType SourceTypeEnum { get; }
        bool AffectsParty { get; }
        bool IsCalcSkill { get; }
        bool IsAbsSkill { get; }
        bool DoesContainRestriction { get; }
        bool IsHpBasedSkill { get; }
        bool AffectedByAffinityAdvantage { get; }

        /// <summary>
        /// Takes a level id and a character and returns a double coefficient; how each input
        /// affects the result is left to implementers.
        /// </summary>
        double GetCoefficientWithLevelAndCharacter(long levelId, ICharacter character);
    }
}
