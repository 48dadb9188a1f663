/*
 * Maps localization keys to sort comparisons, filter predicates and auto-deck or auto-skill
 * options, so callers can fetch behavior by key. Most character comparisons swap their arguments
 * to sort a stat in descending order and then break ties by ascending Name through PostCompare.
 * The rarity sort breaks ties by remaining evolutions first. The static constructor adds one
 * filter per card class to characterClassPredicate, after its catch-all entry.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RuneModule;

namespace BridaFen.Pulse.Domain.GamerModule.Constants
{
    public class DeckConstants
    {
        public const string Auto_Deck_Any = "loc_auto_deck_any";
        public const string Auto_Deck_Earth = "loc_auto_deck_earth";
        public const string Auto_Deck_Fire = "loc_auto_deck_fire";
        public const string Auto_Deck_Neutral = "loc_auto_deck_neutral";
        public const string Auto_Deck_Water = "loc_auto_deck_water";

        public const string Distribute_Evenly = "loc_auto_skill_even";
        public const string Fill_Short_First = "loc_auto_skill_short";
        public const string Fill_Long_First = "loc_auto_skill_long";

        /// <summary>
        /// Arguments are compared as r2 against r1, so higher rarity or total stats sort first.
        /// Ties return zero here with no secondary key.
        /// </summary>
        public static Dictionary<string, Comparison<IRuneProfile>> runeSortComparer = new Dictionary<string, Comparison<IRuneProfile>>
        {
            { "loc_sort_rarity", (r1, r2) => r2.Rarity.CompareTo(r1.Rarity) },
            { "loc_sort_strength", (r1, r2) => r2.TotalStats.CompareTo(r1.TotalStats) },
        };

		/// <summary>
		/// Comparing c2 against c1 gives descending order. For example, with c1 at level 30 and c2
		/// at level 50, 50.CompareTo(30) is positive, so the level-50 character sorts first. The
		/// name entry compares c1 against c2 instead, giving ascending LocalizedName order with
		/// ties broken by Name.
		/// </summary>
		public static Dictionary<string, Comparison<ICharacterProfileComparable>> deckSortComparer = new Dictionary<string, Comparison<ICharacterProfileComparable>>
        {
            { "loc_sort_newest", (c1, c2) => PostCompare( c2.Character.ObtainedAt.CompareTo(c1.Character.ObtainedAt), c1, c2) },
            { "loc_sort_strongest", (c1, c2) => PostCompare(c2.Character.TotalStats.CompareTo(c1.Character.TotalStats), c1, c2) },
            { "loc_sort_name", (c1, c2) => PostCompare(c1.Character.LocalizedName.CompareTo(c2.Character.LocalizedName), c1, c2) },
            { "loc_sort_rarity", (c1, c2) => PostCompareRarity(c2.Character.RarityModel.Id.CompareTo(c1.Character.RarityModel.Id), c1, c2) },
            { "loc_sort_level", (c1, c2) => PostCompare(c2.Character.Level.CompareTo(c1.Character.Level), c1, c2) },
			{ "loc_sort_fusion_count", (c1, c2) => PostCompare(c2.Character.Fusion.CompareTo(c1.Character.Fusion), c1, c2) },
			{ "loc_sort_spell_charge", (c1, c2) => PostCompare(c2.Character.SkillCounter.CompareTo(c1.Character.SkillCounter), c1, c2) },
			{ "loc_sort_hp", (c1, c2) => PostCompare(c2.Character.Hp.CompareTo(c1.Character.Hp), c1, c2) },
			{ "loc_sort_attack", (c1, c2) => PostCompare(c2.Character.Attack.CompareTo(c1.Character.Attack), c1, c2) },
			{ "loc_sort_defence", (c1, c2) => PostCompare(c2.Character.Defense.CompareTo(c1.Character.Defense), c1, c2) },
			{ "loc_sort_magic_attack", (c1, c2) => PostCompare(c2.Character.MagicAttack.CompareTo(c1.Character.MagicAttack), c1, c2) },
			{ "loc_sort_magic_defence", (c1, c2) => PostCompare(c2.Character.MagicDefense.CompareTo(c1.Character.MagicDefense), c1, c2) },
			{ "loc_sort_speed", (c1, c2) => PostCompare(c2.Character.Agility.CompareTo(c1.Character.Agility), c1, c2) },
		};

		/// <summary>
		/// Contains only keys that also exist in deckSortComparer, leaving out newest, strongest,
		/// name and rarity.
		/// </summary>
		public static List<string> AllowedSortVisuals = new List<string>
		{
			"loc_sort_hp",
			"loc_sort_attack",
			"loc_sort_defence",
			"loc_sort_magic_attack",
			"loc_sort_magic_defence",
			"loc_sort_speed",
			"loc_sort_level",
			"loc_sort_fusion_count",
			"loc_sort_spell_charge"
		};

        /// <summary>
        /// The "loc_sort_none" entry accepts every character. The max-fused filter uses &gt;=, so a
        /// Fusion above MaxFusion also passes. The rune filter checks for null before Count, so
        /// characters without a rune collection are excluded rather than throwing.
        /// </summary>
        public static Dictionary<string, Predicate<ICharacterProfileComparable>> deckFilterPredicate = new Dictionary<string, Predicate<ICharacterProfileComparable>>
		{
			{ "loc_sort_none", c => true },
            { "loc_sort_affinity_fire", c => c.Character.AffinityEnum == CharacterConstants.Affinity.Fire},
            { "loc_sort_affinity_water", c => c.Character.AffinityEnum == CharacterConstants.Affinity.Water},
            { "loc_sort_affinity_earth", c => c.Character.AffinityEnum == CharacterConstants.Affinity.Earth},
            { "loc_sort_affinity_neutral", c => c.Character.AffinityEnum == CharacterConstants.Affinity.Neutral},
            { "loc_sort_max_fused", c => c.Character.Fusion >= c.Character.MaxFusion},
            { "loc_sort_has_runes", c => c.Character.Runes != null && c.Character.Runes.Count > 0},
			{ "loc_sort_evolable", c => c.Character.IsEvolvable},
			{ "loc_sort_assigned", c => c.Character.IsInDeck },
			{ "loc_sort_unassigned", c => !c.Character.IsInDeck },
			{ "loc_sort_trainable", c => !c.Character.IsMaxLevel },
			{ "loc_sort_active_vessels", c => c.Character.Essences.Keys.Count > 0 },
		};

		/// <summary>
		/// Starts with only the all-classes entry. The static constructor appends one predicate per
		/// card class.
		/// </summary>
		public static Dictionary<string, Predicate<ICharacterProfileComparable>> characterClassPredicate = new Dictionary<string, Predicate<ICharacterProfileComparable>>
		{
			{ "loc_card_class_all_classes", c => true }
		};

		public static int MEDIUM_SIZE_DECK = 15;
        public static int MAX_NUMBER_OF_DECKS = 5;

        public enum AutoDeckOptions
        {
            Any,
            Earth,
            Fire,
            Neutral,
            Water
        }

        /// <summary>
        /// Keys are the string constants declared above, so renaming a constant changes the lookup
        /// key here too.
        /// </summary>
        public static Dictionary<string, AutoDeckOptions> AutoDeckOptionLocalization = new Dictionary<string, AutoDeckOptions>()
        {
            { Auto_Deck_Any, AutoDeckOptions.Any },
            { Auto_Deck_Earth, AutoDeckOptions.Earth },
            { Auto_Deck_Fire, AutoDeckOptions.Fire },
            { Auto_Deck_Neutral, AutoDeckOptions.Neutral },
            { Auto_Deck_Water, AutoDeckOptions.Water }
        };

        public enum AutoSkillPointsOptions
        {
            Distribute_Evenly,
            Fill_Short_First,
            Fill_Long_First
        }

        /// <summary>
        /// Each key reuses the string constant that has the same name as its enum value.
        /// </summary>
        public static Dictionary<string, AutoSkillPointsOptions> AutoSkillPointsOptionLocalization = new Dictionary<string, AutoSkillPointsOptions>()
        {
            { Distribute_Evenly, AutoSkillPointsOptions.Distribute_Evenly },
            { Fill_Short_First, AutoSkillPointsOptions.Fill_Short_First },
            { Fill_Long_First, AutoSkillPointsOptions.Fill_Long_First }
        };

        public static string KEY_FOR_DECK_POWER_DENOM = "deck_power_denominator";

        static DeckConstants()
        {
            // A SortedDictionary orders the per-class entries by localization key, so they are
            // added in key order rather than enum order. Add throws if two classes map to the same
            // key.
            SortedDictionary<string, Predicate<ICharacterProfileComparable>> tempDictionary = new SortedDictionary<string, Predicate<ICharacterProfileComparable>>();
            foreach (CharacterConstants.CardClass c in Enum.GetValues(typeof(CharacterConstants.CardClass)))
            {
                // None is skipped, so it gets no filter entry.
                if (c == CharacterConstants.CardClass.None) continue;

                // Each lambda captures this local, so every predicate tests its own class value.
                var currentCardClass = c;

                tempDictionary.Add(
                    currentCardClass.GetLocalizationKey(),
                    currentCardClass2 => currentCardClass2.Character.CardClassEnum == currentCardClass);
            }

            foreach (var pair in tempDictionary)
            {
                // Add throws if a class key equals the existing all-classes key.
                characterClassPredicate.Add(pair.Key, pair.Value);
            }
        }

		/// <summary>
		/// Breaks rune ties by ascending LocalizedName and keeps any nonzero earlier result
		/// unchanged.
		/// </summary>
		private static int PostCompare(int prevComp, IRuneProfile r1, IRuneProfile r2)
        {
            if (prevComp == 0)
            {
				return r1.LocalizedName.CompareTo(r2.LocalizedName);
            }     
            return prevComp;
        }

		/// <summary>
		/// Breaks ties by the raw Name rather than LocalizedName, in ascending order, so equal
		/// stats still give a fixed order.
		/// </summary>
		private static int PostCompare(int prevComp, ICharacterProfileComparable c1, ICharacterProfileComparable c2)
		{
            if (prevComp == 0)
            {
				return c1.Character.Name.CompareTo(c2.Character.Name);
            }     
            return prevComp;
		}

		/// <summary>
		/// When rarity ids are equal, the character with more remaining evolutions sorts first, and
		/// ties after that fall back to Name. For example, if c1 has EvoMax 3 and Evo 1 (2
		/// remaining) and c2 has EvoMax 3 and Evo 3 (0 remaining), then 0.CompareTo(2) is -1, so c1
		/// sorts first.
		/// </summary>
		private static int PostCompareRarity(int prevComp, ICharacterProfileComparable c1, ICharacterProfileComparable c2)
        {
            if (prevComp == 0)
            {
                int c1RemainingEvos = c1.Character.EvoMax - c1.Character.Evo;
                return PostCompare((c2.Character.EvoMax - c2.Character.Evo).CompareTo(c1RemainingEvos), c1, c2);
            }     
            return prevComp;
        }
    }
}
