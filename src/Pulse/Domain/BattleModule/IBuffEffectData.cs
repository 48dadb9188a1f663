/*
 * Aggregated data for one buff effect key. It holds a localized name, a typed effect and outcome
 * and duration kinds. Next to a total value it keeps separate nullable positive and negative
 * values, each with its own nullable life.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IBuffEffectData
    {
        string EffectKey { get; }
        string LocalizedName { get; }
        string EffectKeyNegative { get; }
        BattleConstants.BuffEffectType EffectKeyEnum { get; }
        BattleConstants.BattleBuffEffectOutcomeType BuffOutcomeType { get; }
        BattleConstants.BattleBuffEffectDurationType BuffDurationType { get; }
        float TotalValue { get; }
        float? PositiveValue { get; }
        float? NegativeValue { get; }
        int? PositiveLife { get; }
        int? NegativeLife { get; }
        bool IsPositiveActive { get; }
        bool IsNegativeActive { get; }
        bool HasPositiveValue { get; }
        bool HasNegativeValue { get; }
        bool IsPositiveTotalValue { get; }
        bool IsPositiveOutcomeWithTotalValue { get; }
        /// <summary>
        /// AddValue and IsPositiveOutcomeWithValue take a nullable float. RemoveData takes a flag
        /// that picks the negative or the positive side. Merge takes another IBuffEffectData.
        /// </summary>
        void AddValue(float? value);
        bool IsPositiveOutcomeWithValue(float? value);
        void SetLife(int life, float value);
        void Merge(IBuffEffectData buffEffectDataToMerge);
        void RemoveData(bool isNegative);
    }
}
