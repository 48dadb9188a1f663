/*
 * Holds static lookup tables that a caller picks by localization key to sort and filter essence
 * lists. There are comparisons for ordering, predicates for affinity or rarity, and per-class
 * predicates that the static constructor fills from the CardClass enum. Every comparison breaks
 * ties by localized name, so equal primary keys still give a name-based order.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.EssenceModule.Interfaces;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Domain.EssenceModule.Constants
{
    public class EssenceConstants : MonoBehaviour
    {
        /// <summary>
        /// Newest and rarity compare b to a to sort descending, while name sorts ascending. For
        /// example, with a of rarity 3 and b of rarity 5, 5.CompareTo(3) is positive, so the rarer
        /// soul goes first.
        /// </summary>
        public static Dictionary<string, Comparison<IEssenceComparable>> sortComparer =
            new Dictionary<string, Comparison<IEssenceComparable>>
            {
                {"loc_sort_newest", (a, b) => PostCompare(b.GamerSoul.ObtainedAt.CompareTo(a.GamerSoul.ObtainedAt), a, b)},
                {"loc_sort_name",   (a, b) => PostCompare(a.GamerSoul.SoulsModel.LocalizedName.CompareTo(b.GamerSoul.SoulsModel.LocalizedName), a, b)},
                {"loc_sort_rarity",    (a, b) => PostCompare(b.GamerSoul.SoulsModel.Rarity.CompareTo(a.GamerSoul.SoulsModel.Rarity), a, b)},
            };

        /// <summary>
        /// Each key selects one affinity or rarity value; "loc_sort_none" accepts every item, so it
        /// leaves a list unfiltered.
        /// </summary>
        public static Dictionary<string, Predicate<IEssenceComparable>> filterPredicate =
            new Dictionary<string, Predicate<IEssenceComparable>>
            {
                {"loc_sort_none", r => true},
                {"loc_sort_affinity_fire", r => r.GamerSoul.SoulsModel.AffinityEnum == CharacterConstants.Affinity.Fire},
                {"loc_sort_affinity_water", r => r.GamerSoul.SoulsModel.AffinityEnum == CharacterConstants.Affinity.Water},
                {"loc_sort_affinity_earth", r => r.GamerSoul.SoulsModel.AffinityEnum == CharacterConstants.Affinity.Earth},
                {"loc_sort_affinity_neutral", r => r.GamerSoul.SoulsModel.AffinityEnum == CharacterConstants.Affinity.Neutral},
                {"loc_sort_rarity_one", r => r.GamerSoul.SoulsModel.RarityEnum == CharacterConstants.CardRarity.Common},
                {"loc_sort_rarity_two", r => r.GamerSoul.SoulsModel.RarityEnum == CharacterConstants.CardRarity.Uncommon},
                {"loc_sort_rarity_three", r => r.GamerSoul.SoulsModel.RarityEnum == CharacterConstants.CardRarity.Rare},
                {"loc_sort_rarity_four", r => r.GamerSoul.SoulsModel.RarityEnum == CharacterConstants.CardRarity.Epic},
                {"loc_sort_rarity_five", r => r.GamerSoul.SoulsModel.RarityEnum == CharacterConstants.CardRarity.Legendary}
            };

        /// <summary>
        /// Starts with only the all-classes entry and the static constructor adds the rest; this
        /// works because field initializers run before the static constructor body.
        /// </summary>
        public static Dictionary<string, Predicate<IEssenceComparable>> classFilterPredicate =
            new Dictionary<string, Predicate<IEssenceComparable>>
            {
                {"loc_card_class_all_classes", r => true}
            };

        /// <summary>
        /// Returns the primary result unless it is zero, in which case the ascending localized-name
        /// comparison decides.
        /// </summary>
        private static int PostCompare(int prevComp, IEssenceComparable a, IEssenceComparable b)
        {
            if (prevComp == 0) return a.GamerSoul.SoulsModel.LocalizedName.CompareTo(b.GamerSoul.SoulsModel.LocalizedName);
            return prevComp;
        }

        static EssenceConstants()
        {
            // Adds one predicate per CardClass except None, keyed by its localization key. If two
            // classes produced the same key, Add would throw and the type would fail to
            // initialize.
            foreach (CharacterConstants.CardClass currentCardClass in Enum.GetValues(typeof(CharacterConstants.CardClass)))
            {
                if (currentCardClass != CharacterConstants.CardClass.None)
                {
                    classFilterPredicate.Add(currentCardClass.GetLocalizationKey(), r => r.GamerSoul.SoulsModel.CardClassEnum == currentCardClass);
                }
            }
        }
    }
}
