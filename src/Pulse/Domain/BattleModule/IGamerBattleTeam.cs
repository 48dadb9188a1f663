/*
 * One side's battle team: its deck, domination values, slots and int-keyed battle characters, with
 * separate hand, leader, pile and graveyard views. It can be updated from another team object,
 * with or without slots, and it answers queries on alive counts, hand cards and slot use.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.StageModule;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IGamerBattleTeam
    {
        #region properties
        IGamerStageDeck Deck { get; set; }
        int[] Domination { get; set; }
        IGamerBattleSlot[] Slots { get; set; }
        int TotalAliveCharacters { get; }

        IGamerBattleSlot GetLastSlot();
        int[] SlotsCharacterIds { get; }
        int UsedSlotsCount { get; }
        int[] AvailableHandCards { get; }
        int AvailableHandCardsCount { get; }

        Dictionary<int, IGamerBattleCharacter> BattleCharacters { get; set; }
        IClassBoostEvent StageClassBoosts { get; set; }


        Dictionary<int, IGamerBattleCharacter> HandBattleCharacters { get; }
        /// <summary>
        /// LeaderBattleCharacter is a single key-value pair rather than a dictionary, so it carries
        /// one id with its character.
        /// </summary>
        KeyValuePair<int, IGamerBattleCharacter> LeaderBattleCharacter { get; }
        Dictionary<int, IGamerBattleCharacter> PileBattleCharacters { get; }
        Dictionary<int, IGamerBattleCharacter> GraveyardBattleCharacters { get; }
        #endregion

        #region other
        bool IsRoundPureDomination(int roundId);
        void UpdateFromGamerBattleTeam(IGamerBattleTeam gamerBattleTeam, bool includeSlots);
        int GetCharacterIndexInHand(int battleCharacterId);
        #endregion
    }
}
