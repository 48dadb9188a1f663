/*
 * Turns buff effect enum members into string keys named after those members, with one accessor per
 * stat so callers get keys such as "atk" or "maxHp" without spelling them out.
 */
namespace BridaFen.Pulse.Domain.BattleModule.Repositories
{
    using static BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants;

    public class BattleBuffRepository : IBattleBuffRepository
    {
        public BattleBuffRepository()
        {
        }

        /// <summary>
        /// Enum.ToString gives the member name, so BuffEffectType.magDef yields "magDef"; a numeric
        /// value with no defined member would come back as its digits instead.
        /// </summary>
        public string GetStringForBuffEffectType(BuffEffectType buffEffectType)
        {
            return buffEffectType.ToString();
        }

        public string GetMaxHpKey()
        {
            return GetStringForBuffEffectType(BuffEffectType.maxHp);
        }

        public string GetAtkKey()
        {
            return GetStringForBuffEffectType(BuffEffectType.atk);
        }

        public string GetDefKey()
        {
            return GetStringForBuffEffectType(BuffEffectType.def);
        }

        public string GetMagAtkKey()
        {
            return GetStringForBuffEffectType(BuffEffectType.magAtk);
        }

        public string GetMagDefKey()
        {
            return GetStringForBuffEffectType(BuffEffectType.magDef);
        }

        public string GetSpeedKey()
        {
            return GetStringForBuffEffectType(BuffEffectType.speed);
        }
    }
}
