/*
 * Pairs the affinity an attacker is strong against with the one it is weak against. Reports the
 * resulting advantage against a defender's affinity.
 */
using Newtonsoft.Json;

using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class AffinityMatch
    {
        public CharacterConstants.Affinity strongTo;
        public CharacterConstants.Affinity weakTo;

        public AffinityMatch(CharacterConstants.Affinity strongTo, CharacterConstants.Affinity weakTo)
        {
            this.strongTo = strongTo;
            this.weakTo = weakTo;
        }

        /// <summary>
        /// Strong is tested first, so if both fields hold the same affinity the result is STRONG;
        /// any other affinity gives NORMAL.
        /// </summary>
        public CharacterConstants.AffinityAdvantage GetAdvantageAgainstAffinity(CharacterConstants.Affinity defenseAffinity)
        {
            if (strongTo == defenseAffinity) {
                return CharacterConstants.AffinityAdvantage.STRONG;
            }

            if (weakTo == defenseAffinity) {
                return CharacterConstants.AffinityAdvantage.WEAK;
            }

            return CharacterConstants.AffinityAdvantage.NORMAL;
        }
    }
}
