/*
 * Builds character profile stats with the class boost that fits the character's card class, and
 * hands out the lookup key and comparers that CharacterRepository uses to binary-search its level
 * table. The two comparers and the single LocalCharacterLevel are created once per factory and
 * returned again on every call. Both CreateLocalCharacterLevel methods change that same shared
 * object and return it, so each call overwrites the key that the previous call returned.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.ClassBoostModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RuneModule;

namespace BridaFen.Pulse.Domain.Factories
{
    public class CharacterFactory: ICharacterFactory
    {
		IComparer<ICharacterLevel> levelComparer = new LevelComparer();
		IComparer<ICharacterLevel> xpComparer = new XpComparer();
		/// <summary>
		/// Only one of Xp or Level is set per call, so the other field keeps whatever value an
		/// earlier call left in it.
		/// </summary>
		ICharacterLevel localCharacterLevel = new LocalCharacterLevel();

        public CharacterFactory()
        {
        }

        /// <summary>
        ///     Creates a character profile object.
        /// </summary>
        public ICharacterProfileStats CreateGamerCharacterProfileStatsWithId(IGamerCharacter character, ICharacter model, List<IRuneProfile> runes, Dictionary<CharacterConstants.StatsType, ISouls> essences, ISoulFusion soulFusion, bool isInDeck, IRarity rarityModel, IClassBoost classBoost)
        {
            var cardProfile = new CharacterProfileStats();
            ClassBoostItem boostItem = null;
            if (classBoost != null)
            {
                // BoostClass1 is checked first, so if both boost classes equal the card class,
                // FirstBoost wins; if neither matches, or classBoost is null, Init gets a null
                // boost item.
                if (model.CardClass == classBoost.BoostClass1)
                {
                    boostItem = classBoost.FirstBoost;
                }
                else if (model.CardClass == classBoost.BoostClass2)
                {
                    boostItem = classBoost.SecondBoost;
                }
            }
            cardProfile.Init(model, character, runes, essences, soulFusion, isInDeck, rarityModel, boostItem);
            cardProfile.GetBoostedStats();
            return cardProfile;
        }

	    public ICharacterLevel CreateLocalCharacterLevelWithXp(int xp = 0)
	    {
		    localCharacterLevel.Xp = xp;
		    return localCharacterLevel;
	    }

		public ICharacterLevel CreateLocalCharacterLevelWithLevel(int level = 0)
		{
			localCharacterLevel.Level = level;
			return localCharacterLevel;
		}

		public IComparer<ICharacterLevel> CreateXpComparer()
		{
			return xpComparer;
		}


		public IComparer<ICharacterLevel> CreateLevelComparer()
		{
			return levelComparer;
		}


	    private class XpComparer : IComparer<ICharacterLevel>
	    {

		    public int Compare(ICharacterLevel x, ICharacterLevel y)
		    {
			    // Orders ascending by Xp; a list searched with this comparer must already be
			    // sorted by Xp in that order for BinarySearch to give correct results.
			    return x.Xp.CompareTo(y.Xp);
		    }

	    }


		private class LevelComparer : IComparer<ICharacterLevel>
		{
			public int Compare(ICharacterLevel x, ICharacterLevel y)
			{
				// Orders ascending by Level, with the same rule for the list that is searched.
				return x.Level.CompareTo(y.Level);
			}
		}
	}
}
