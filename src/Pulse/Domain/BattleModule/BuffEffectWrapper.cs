/*
 * Carries a visual effect's Id and icon name together with a magnitude. StackEffects folds a list
 * of these wrappers into one entry per Id.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public class BuffEffectWrapper
    {
        /// <summary>
        /// Id and IconName are read once from the effect, so later changes to the effect are not
        /// seen here.
        /// </summary>
        public BuffEffectWrapper(IBattleVisualEffect effect, double magnitude = 0)
        {
            Id = effect.Id;
            Magnitude = magnitude;
            IconName = effect.IconName;
        }

        public long Id { get; private set; }

        public double Magnitude { get; set; }

        public bool Stackable { get; private set; }

        public string IconName { get; private set; }

        public int IconColorType { get; private set; }

        public void StackEffect(BuffEffectWrapper effect)
        {
            Magnitude += effect.Magnitude;
        }

        /// <summary>
        /// Walks the list in order. When the Id is already present and the incoming wrapper is
        /// Stackable, its magnitude is added to the stored wrapper; otherwise the incoming wrapper
        /// takes the slot. Two stackable entries with Id 7 and magnitudes 2 and 3 give one entry
        /// with magnitude 5. The stored wrappers are the list's own objects, so stacking changes
        /// their Magnitude in place.
        /// </summary>
        public static Dictionary<long, BuffEffectWrapper> StackEffects(List<BuffEffectWrapper> rawList)
        {
            var effectDict = new Dictionary<long, BuffEffectWrapper>();

            foreach (var effect in rawList)
            {
                if (effectDict.ContainsKey(effect.Id) && effect.Stackable)
                {
                    effectDict[effect.Id].StackEffect(effect);
                }
                else
                {
                    effectDict[effect.Id] = effect;
                }
            }

            return effectDict;
        }

        public static double GetStatsBoost(BuffEffectWrapper effect, CharacterConstants.StatsType stats)
        {
            return 0.0;
        }

        public static double GetStatsBoost(Dictionary<long, BuffEffectWrapper> allEffects, CharacterConstants.StatsType stats)
        {
            return 0.0;
        }

        public static bool HasSilenceEffect(Dictionary<long, BuffEffectWrapper> allEffects)
        {
            return false;
        }

        static string StatsToEffectKey(CharacterConstants.StatsType stats)
        {
            return string.Empty;
        }
    }
}
