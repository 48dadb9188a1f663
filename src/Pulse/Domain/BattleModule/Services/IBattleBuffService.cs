/*
 * Service side for buff keys, declaring the same methods as IBattleBuffRepository: a string for
 * any BuffEffectType and the fixed stat keys.
 */
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.Domain.BattleModule.Services
{
    public interface IBattleBuffService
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
