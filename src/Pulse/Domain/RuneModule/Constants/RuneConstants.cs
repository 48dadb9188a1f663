/*
 * Holds rune slot types and three string-keyed tables of sort comparers and filter predicates over
 * IRuneComparable, which a caller picks by key to order or narrow rune lists. Each sort comparer
 * reads one RuneProfile value and passes the result through PostCompare, so equal values fall back
 * to name order. The class filter table gets one entry per card class when the type is first
 * initialized.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.RuneModule.Constants
{
    public class RuneConstants
    {
        /// <summary>
        /// The slot filters below compare RuneProfile.RuneType against these members.
        /// </summary>
        public enum RuneType
        {
            Helmet = 1,
            Armor = 2,
            Gauntlet = 3,
            Boots = 4,
            Weapon = 5,
            Pendant = 6
        }

        // Note: the sort/filter keys have been set to the keys used
        // by the legacy CG application
        public static Dictionary<string, Comparison<IRuneComparable>> runeSortComparer = new Dictionary<string, Comparison<IRuneComparable>>() {
            { "loc_sort_newest",             (a, b) => PostCompare(b.RuneProfile.ObtainedAt.CompareTo(a.RuneProfile.ObtainedAt), a, b) },
            { "loc_sort_name",               (a, b) => PostCompare(a.RuneProfile.LocalizedName.CompareTo(b.RuneProfile.LocalizedName), a, b) },
            { "loc_sort_strongest",          (a, b) => PostCompare(b.RuneProfile.TotalStats.CompareTo(a.RuneProfile.TotalStats), a, b) },
            { "loc_sort_rarity",             (a, b) => PostCompare(b.RuneProfile.Rarity.CompareTo(a.RuneProfile.Rarity), a, b) },
            { "loc_sort_level",              (a, b) => PostCompare(b.RuneProfile.MinimumLevel.CompareTo(a.RuneProfile.MinimumLevel), a, b) },
            { "loc_sort_hp",                 (a, b) => PostCompare(b.RuneProfile.Hp.CompareTo(a.RuneProfile.Hp), a, b) },
            { "loc_sort_attack",             (a, b) => PostCompare(b.RuneProfile.Attack.CompareTo(a.RuneProfile.Attack), a, b) },
            { "loc_sort_defence",            (a, b) => PostCompare(b.RuneProfile.Defense.CompareTo(a.RuneProfile.Defense), a, b) },
            { "loc_sort_magic_attack",       (a, b) => PostCompare(b.RuneProfile.MagicAttack.CompareTo(a.RuneProfile.MagicAttack), a, b) },
            { "loc_sort_magic_defence",      (a, b) => PostCompare(b.RuneProfile.MagicDefense.CompareTo(a.RuneProfile.MagicDefense), a, b) },
            { "loc_sort_speed",              (a, b) => PostCompare(b.RuneProfile.Agility.CompareTo(a.RuneProfile.Agility), a, b) }
        };

        /// <summary>
        /// Every sort entry except name swaps a and b so that larger values sort first, then calls
        /// this tie-breaker. For example, two runes both with TotalStats 50 named Ash and Bolt give
        /// prevComp 0, so the result is Ash.CompareTo(Bolt), which is negative, and Ash comes
        /// first.
        /// </summary>
        private static int PostCompare(int prevComp, IRuneComparable a, IRuneComparable b)
        {
            if (prevComp == 0)
            {
                // Ties resolve by ascending LocalizedName whatever the direction of the primary
                // key, and runes with equal names still compare as 0.
                return a.RuneProfile.LocalizedName.CompareTo(b.RuneProfile.LocalizedName);
            }
            return prevComp;
        }

        /// <summary>
        /// Keys such as loc_sort_hp appear in both tables with different meanings: here they keep
        /// runes that change that stat rather than ordering by it. A rune whose EquippableAffinity
        /// is -1 passes all four affinity filters, and loc_sort_none keeps every rune.
        /// </summary>
        public static Dictionary<string, Predicate<IRuneComparable>> runeFilterPredicate = new Dictionary<string, Predicate<IRuneComparable>>() {
            { "loc_sort_none",               r => true },
            { "loc_sort_affinity_fire",      r => r.RuneProfile.EquippableAffinity == 1 || r.RuneProfile.EquippableAffinity == -1 },
            { "loc_sort_affinity_water",     r => r.RuneProfile.EquippableAffinity == 2 || r.RuneProfile.EquippableAffinity == -1 },
            { "loc_sort_affinity_earth",     r => r.RuneProfile.EquippableAffinity == 3 || r.RuneProfile.EquippableAffinity == -1 },
            { "loc_sort_affinity_neutral",   r => r.RuneProfile.EquippableAffinity == 0 || r.RuneProfile.EquippableAffinity == -1 },
            { "loc_sort_slot_helmet",        r => r.RuneProfile.RuneType == RuneType.Helmet },
            { "loc_sort_slot_pendant",       r => r.RuneProfile.RuneType == RuneType.Pendant },
            { "loc_sort_slot_gauntlet",      r => r.RuneProfile.RuneType == RuneType.Gauntlet },
            { "loc_sort_slot_weapon",        r => r.RuneProfile.RuneType == RuneType.Weapon },
            { "loc_sort_slot_armor",         r => r.RuneProfile.RuneType == RuneType.Armor },
            { "loc_sort_slot_boots",         r => r.RuneProfile.RuneType == RuneType.Boots },
            { "loc_sort_hp",                 r => r.RuneProfile.IsChangingStat(CharacterConstants.StatsType.HP) },
            { "loc_sort_attack",             r => r.RuneProfile.IsChangingStat(CharacterConstants.StatsType.ATTACK) },
            { "loc_sort_defence",            r => r.RuneProfile.IsChangingStat(CharacterConstants.StatsType.DEFENSE) },
            { "loc_sort_magic_attack",       r => r.RuneProfile.IsChangingStat(CharacterConstants.StatsType.MAGIC_ATTACK) },
            { "loc_sort_magic_defence",      r => r.RuneProfile.IsChangingStat(CharacterConstants.StatsType.MAGIC_DEFENSE) },
            { "loc_sort_speed",              r => r.RuneProfile.IsChangingStat(CharacterConstants.StatsType.SPEED) },
            { "loc_sort_equipped",           r => r.RuneProfile.IsInUse },
            { "loc_sort_unequipped",         r => !r.RuneProfile.IsInUse }
        };

        /// <summary>
        /// Static field initializers run before the static constructor body, so this all-classes
        /// entry already exists when the per-class entries are added.
        /// </summary>
        public static Dictionary<string, Predicate<IRuneComparable>> classFilterPredicate = new Dictionary<string, Predicate<IRuneComparable>>()
        {
            { "loc_card_class_all_classes", r => true }
        };

        // Lastly, we look at every single CardClass (that isn't CardClass.None) to look for runes that can be
        // equipped by that specific class.
        static RuneConstants()
        {
            // Enum.GetValues yields each CardClass member, so the table follows whatever members
            // the enum has.
            foreach (CharacterConstants.CardClass currentCardClass in Enum.GetValues(typeof(CharacterConstants.CardClass)))
            {
                if (currentCardClass != CharacterConstants.CardClass.None)
                {
                    // In C# 5 and later each foreach iteration has its own currentCardClass, so
                    // each lambda captures its own class. Add throws if two classes share a
                    // localization key or one equals the all-classes key, and type initialization
                    // then fails.
                    classFilterPredicate.Add(currentCardClass.GetLocalizationKey(), r => r.RuneProfile.EquippableClass == (int)currentCardClass);
                }
            }
        }

    }
}
