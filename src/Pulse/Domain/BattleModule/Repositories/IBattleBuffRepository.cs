/*
 * Gives string keys: one for any BuffEffectType value, and fixed ones from the MaxHp, Atk, Def,
 * MagAtk, MagDef and Speed getters. IBattleBuffService declares the same set.
 */
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.Domain.BattleModule.Repositories
{
    public interface IBattleBuffRepository
    {
        string GetStringForBuffEffectType(BattleConstants.BuffEffectType buffEffectType);
        string GetMaxHpKey();
        string GetAtkKey();
        string GetDefKey();
        string GetMagAtkKey();
        string GetMagDefKey();
        string GetSpeedKey();
    }
}
