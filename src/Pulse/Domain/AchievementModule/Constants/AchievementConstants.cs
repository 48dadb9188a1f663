/*
 * Groups the enums the achievement code uses: achievement tiers, modifier difficulty, modifier
 * type, the comparison operator a modifier applies, and the status an achievement can report.
 * Every member has an explicit value, so the stored or sent ints stay fixed even if members are
 * reordered.
 */
using BridaFen.Supernova.Client;

namespace BridaFen.Pulse.Domain.AchievementModule.Constants
{
    public class AchievementConstants
    {
        /// <summary>
        /// AchievementType is what the request factory and repository take to build claim and
        /// dismiss requests.
        /// </summary>
        public enum AchievementType
        {
            EASY = 1,
            MEDIUM = 2,
            HARD = 3
        }

        public enum ModifierDifficulty
        {
            EASY = 1,
            HARD = 2
        }
        public enum ModifierType
        {
            None = 0,
            CardId = 1,
            SkillId = 2,
            GachaId = 3,
            Probability = 4,
            Affinity = 5,
            Rounds = 6,
            Rarity = 7,
            DeckSize = 8,
            Difficulty = 9,
            Stars = 10
        }

        public enum ModifierOperator
        {
            Equal = 0,
            EqLess = 1,
            Less = 2,
            EqGreater = 3,
            Greater = 4
        }

        public enum AchievementStatus
        {
            OPEN = 0,
            COMPLETED = 1,
            NOT_FOUND = 2,
            CLAIMED = 3,
        }
    }
}
