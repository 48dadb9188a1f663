using System.Linq;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule.Services;

namespace BridaFen.Pulse.Domain.RuneModule.Factories
{

    public class RuneFactory : IRuneFactory
    {
        public RuneFactory()
        {

        }

        /// <summary>
        /// Build an IRuneModel from passed in IGear
        /// </summary>
        /// <param name="gear"></param>
        /// <returns></returns>
        public IRuneModel BuildRuneModel(IGear gear)
        {
            // Null gear yields null instead of throwing, and BuildRuneProfile relies on this.
            if (gear == null)
            {
                return null;
            }

            var runeModel = new RuneModel(gear);

            return runeModel;
        }

        /// <summary>
        /// Build an IRuneProfile using a passed in set of building blocks
        /// </summary>
        /// <param name="gear"></param>
        /// <param name="gearModel"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public IRuneProfile BuildRuneProfile(IGear gear, IGamerGear gearModel, long uuid)
        {
            RuneProfile res = null;

            var runeModel = BuildRuneModel(gear);

            // Returns null if either the gear or the gamer gear is missing; no partial profile is
            // built.
            if (runeModel != null && gearModel != null)
            {
                res = new RuneProfile(gearModel, runeModel, uuid);
            }

            return res;
        }

        /// <summary>
        /// Build an IStatsBoost using a RuneProfile
        /// </summary>
        /// <param name="rune"></param>
        /// <returns></returns>
        public IStatsBoost BuildStatsBoostForRuneProfile(IRuneProfile rune)
        {
            StatsBoost res = null;
            // A null rune gives a null boost, not an empty one.
            if (rune != null)
            {
                res = new StatsBoost();
                res.AddStats(rune);
            }

            return res;
        }

        /// <summary>
        /// Take a list of runes, and deliver only the runes which can be equipped in parallel by a given character
        /// </summary>
        /// <param name="characterStats">A set of stats which define a character</param>
        /// <param name="playerRunes">A list of runes from which to perform the query</param>
        /// <returns></returns>
        public List<IRuneProfile> RunesForCharacterStats(ICharacterProfileStats characterStats, List<IRuneProfile> playerRunes)
        {
            // playerRunes and characterStats must be non-null, or this throws. All five checks
            // must pass for a rune to be kept.
            var equippableRunes = playerRunes.Where(x => {
                // EquippedBy of 0 means unequipped; a rune already on this character stays in the
                // list so it can be shown as equippable.
                var associatedByEquip = x.EquippedBy == 0 || x.EquippedBy == characterStats.Id;
                // Class enum 0 counts as usable by any class.
                var validClass = x.EquippableClass == characterStats.CardClass || x.EquippableClassEnum == 0;
                var validAffinity = x.EquippableAffinity == characterStats.Affinity || x.EquippableAffinityEnum == CharacterConstants.Affinity.None;
                // Bounds are inclusive: a level 10 rune fits a level 10 character, and likewise
                // for rarity.
                var validLevel = x.MinimumLevel <= characterStats.Level;
                var validRarity = x.MinimumRarity <= characterStats.Rarity;
                return associatedByEquip && validClass && validAffinity && validLevel && validRarity;
            }).ToList();

            return equippableRunes;
        }
    }

}
