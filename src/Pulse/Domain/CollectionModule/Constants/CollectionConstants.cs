/*
 * Builds tables keyed by localization strings for sorting and filtering characters: one comparison
 * per sort option, plus predicates for affinity filters and card-class filters. The comparison
 * table is fixed where it is declared. The static constructor appends one predicate per affinity
 * and card class except None. These follow the "none" and "all classes" entries that the field
 * initializers add first. Ties in the primary sort value are broken by a second rule, so equal
 * characters still get a stable relative order.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using System;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.CollectionModule.Constants
{
    public class CollectionConstants
    {
        /// <summary>
        /// All comparisons but Name negate CompareTo so that higher values sort first. For example,
        /// Attack 50 against 40 gives 1, negated to -1, so the 50-attack character comes first.
        /// Name sorts by LocalizedName, but its tie-break uses Character.Name.
        /// </summary>
        public static Dictionary<string, Comparison<ICharacterComparable>> checkListSortComparer = new Dictionary<string, Comparison<ICharacterComparable>>()
        {
            { SortingKeys.Name, (c1, c2) => PostCompare(c1.Character.LocalizedName.CompareTo(c2.Character.LocalizedName), c1, c2) },
            { SortingKeys.Strongest, (c1, c2) => PostCompare(-c1.Character.TotalStats.CompareTo(c2.Character.TotalStats), c1, c2) },
            { SortingKeys.Rarity, (c1,c2) => PostCompareRarity(-c1.Character.RarityModel.Id.CompareTo(c2.Character.RarityModel.Id), c1, c2) },
            { SortingKeys.HP, (c1, c2) => PostCompare(-c1.Character.Hp.CompareTo(c2.Character.Hp), c1, c2) },
            { SortingKeys.Attack, (c1, c2) => PostCompare(-c1.Character.Attack.CompareTo(c2.Character.Attack), c1, c2) },
            { SortingKeys.Defence, (c1, c2) => PostCompare(-c1.Character.Defense.CompareTo(c2.Character.Defense), c1, c2) },
            { SortingKeys.MagAttack, (c1, c2) => PostCompare(-c1.Character.MagicAttack.CompareTo(c2.Character.MagicAttack), c1, c2) },
            { SortingKeys.MagicDefence, (c1, c2) => PostCompare(-c1.Character.MagicDefense.CompareTo(c2.Character.MagicDefense), c1, c2) },
            { SortingKeys.Speed, (c1, c2) => PostCompare(-c1.Character.Agility.CompareTo(c2.Character.Agility), c1, c2) }
        };

        /// <summary>
        /// Starts with only the "none" entry, which accepts every character; the affinity entries
        /// are added in the static constructor.
        /// </summary>
        public static Dictionary<string, Predicate<ICharacterComparable>> checkListFilterPredicate = new Dictionary<string, Predicate<ICharacterComparable>>()
        {
            { SortingKeys.None, c => true },
        };

        /// <summary>
        /// Starts with the all-classes entry, which accepts every character; the class entries are
        /// appended in the static constructor.
        /// </summary>
        public static Dictionary<string, Predicate<ICharacterComparable>> checkListClassPredicate = new Dictionary<string, Predicate<ICharacterComparable>>()
        {
            { SortingKeys.AllClasses, c => true },
        };
        /// <summary>
        /// Static field initializers run before this body, so the three dictionaries already exist
        /// and hold their first entries.
        /// </summary>
        static CollectionConstants()
        {
            // Each affinity except None gets a predicate keyed by its localization key.
            // Dictionary.Add throws ArgumentException if two values share a key or a key equals an
            // existing one.
            foreach (CharacterConstants.Affinity currentAffinity  in Enum.GetValues(typeof(CharacterConstants.Affinity)))
            {
                if (currentAffinity == CharacterConstants.Affinity.None) continue;
                checkListFilterPredicate.Add(currentAffinity.GetLocalizationKey(), c => c.Character.AffinityEnum == currentAffinity);
            }

            // Class keys go into a SortedDictionary first, so they are added in key order rather
            // than enum order.
            var sortedClasses = new SortedDictionary<string, Predicate<ICharacterComparable>> ();
            foreach (CharacterConstants.CardClass currentCardClass in Enum.GetValues(typeof(CharacterConstants.CardClass)))
            {
                if (currentCardClass == CharacterConstants.CardClass.None) continue;
                sortedClasses.Add(currentCardClass.GetLocalizationKey(), c => c.Character.CardClassEnum == currentCardClass);
            }


            foreach (var currentSorted in sortedClasses) {
                checkListClassPredicate.Add(currentSorted.Key,currentSorted.Value);
            }
            
        }

        /// <summary>
        /// Tie-break for equal primary values: compare Name ascending, even when the primary order
        /// is descending. Two characters with Hp 100 named "A" and "B" give 0 first, then "A"
        /// before "B".
        /// </summary>
        private static int PostCompare(int prevComp, ICharacterComparable c1, ICharacterComparable c2)
        {
            if (prevComp == 0)
                return c1.Character.Name.CompareTo(c2.Character.Name);

            return prevComp;
        }

        /// <summary>
        /// When rarity ids are equal, EvoMax minus Evo is compared ascending. EvoMax 5, Evo 4 gives
        /// 1 and EvoMax 5, Evo 2 gives 3, so the first character sorts ahead. There is no name
        /// fallback, so equal remainders compare as 0.
        /// </summary>
        private static int PostCompareRarity(int prevComp, ICharacterComparable c1, ICharacterComparable c2)
        {
            if (prevComp == 0)
            {
                var rarity1 = (c1.Character.EvoMax - c1.Character.Evo);
                var rarity2 = (c2.Character.EvoMax - c2.Character.Evo);
                
                return rarity1.CompareTo(rarity2);
            }

            return prevComp;
        }

        /// <summary>
        /// Localization keys that also serve as identifiers for sort and filter options; only some
        /// of them are used by the tables above.
        /// </summary>
        public static class SortingKeys
        {
            public const string None = "loc_sort_none";
            public const string Newest = "loc_sort_newest";
            public const string Name = "loc_sort_name";
            public const string Strongest = "loc_sort_strongest";
            public const string Rarity = "loc_sort_rarity";
            public const string RarityOneStar = "loc_sort_rarity_one";
            public const string RarityTwoStars = "loc_sort_rarity_two";
            public const string RarityThreeStars = "loc_sort_rarity_three";
            public const string RarityFourStars = "loc_sort_rarity_four";
            public const string RarityFiveStars = "loc_sort_rarity_five";
            public const string RaritySixStars = "loc_sort_rarity_six";
            public const string RaritySevenStars = "loc_sort_rarity_seven";
            public const string Level = "loc_sort_level";
            public const string FusionCount = "loc_sort_fusion_count";
            public const string SpellCharge = "loc_sort_spell_charge";
            public const string HP = "loc_sort_hp";
            public const string Attack = "loc_sort_attack";
            public const string Defence = "loc_sort_defence";
            public const string MagAttack = "loc_sort_magic_attack";
            public const string MagicDefence = "loc_sort_magic_defence";
            public const string Speed = "loc_sort_speed";
            public const string Strength = "loc_sort_strength";
            public const string MaxFused = "loc_sort_max_fused";
            public const string Evolable = "loc_sort_evolable";
            public const string HasRunes = "loc_sort_has_runes";
            public const string HasEssence = "loc_sort_active_vessels";
            public const string Trainable = "loc_sort_trainable";
            public const string Assigned = "loc_sort_assigned";
            public const string Unassigned = "loc_sort_unassigned";
            public const string AllClasses = "loc_card_class_all_classes";
            public const string AffinityNeutral = "loc_sort_affinity_neutral";
            public const string AffinityFire = "loc_sort_affinity_fire";
            public const string AffinityWater = "loc_sort_affinity_water";
            public const string AffinityEarth = "loc_sort_affinity_earth";
            public const string Helmet = "loc_sort_slot_helmet";
            public const string Pendant = "loc_sort_slot_pendant";
            public const string Gauntlet = "loc_sort_slot_gauntlet";
            public const string Weapon = "loc_sort_slot_weapon";
            public const string Armor = "loc_sort_slot_armor";
            public const string Boots = "loc_sort_slot_boots";
            public const string Equipped = "loc_sort_equipped";
            public const string Unequipped = "loc_sort_unequipped";
        }
    }
}
