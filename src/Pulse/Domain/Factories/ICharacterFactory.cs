/*
 * Declares the factory contract that builds a full character profile from an owned character, its
 * model, its runes, essences, soul fusion, deck flag, rarity and class boost, and that creates
 * character level values with comparers for them.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RuneModule;

namespace BridaFen.Pulse.Domain.Factories
{
    public interface ICharacterFactory
    {
        ICharacterProfileStats CreateGamerCharacterProfileStatsWithId(IGamerCharacter character, ICharacter model, List<IRuneProfile> runes, Dictionary<CharacterConstants.StatsType, ISouls> essences, ISoulFusion soulFusion, bool isInDeck, IRarity rarityModel, IClassBoost classBoost);

        /// <summary>
        /// Both the xp and level arguments default to 0, so a call with no argument asks for a
        /// level value built from zero.
        /// </summary>
        ICharacterLevel CreateLocalCharacterLevelWithXp(int xp = 0);
        
        ICharacterLevel CreateLocalCharacterLevelWithLevel(int level = 0);
        
        IComparer<ICharacterLevel> CreateXpComparer();
        
        IComparer<ICharacterLevel> CreateLevelComparer();
    }
}
