/*
 * Read-only result of one effect of a battle action on a defender. It covers success, damage and
 * HP change, affinity advantage, effect and skill ids and buffs, plus flags such as miss, immunity
 * and critical hit.
 */
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IBattleActionEffect
    {
        #region properties
        bool Success { get; }
        string Team { get; }
        int Defender { get; }
        int Damage { get; }
        /// <summary>
        /// DamageType and Advantage are raw ints, and they sit alongside the typed enum properties
        /// DamageTypeEnum and AffinityAdvantageEnum.
        /// </summary>
        int DamageType { get; }
        IHpChange HpChange { get; }
        int Advantage { get; }
        CharacterConstants.AffinityAdvantage AffinityAdvantageEnum { get; }
        long[] EffectIds { get; }
        long PrimitiveSkillId { get; }
        /// <summary>
        /// Buffs has the same string-keyed array shape that IBattleRepository.GetBuffEffectData
        /// accepts.
        /// </summary>
        Dictionary<string, IGamerBattleBuffEffect[]> Buffs { get; }

        bool HasDefender { get; }
        bool IsMiss { get; }
        bool IsImmune { get; }
        bool IsOnlyMissEffect { get; }
        bool IsOnlyNotAffectedEffect { get; }
        bool IsCritical { get; }
        bool ContainsEffectId { get; }

        IPrimitiveSkill PrimitiveSkill { get; }
        IBattleVisualEffect[] BattleVisualEffects { get; }
        BattleConstants.DamageType DamageTypeEnum { get; }
        #endregion
    }
}
