/*
 * Server data for one side's battle team, read with Newtonsoft.Json through private properties
 * that convert between the concrete JSON types and the public interface-typed properties: deck,
 * slots, characters keyed by string, and class boosts. Derived views look up ids in
 * BattleCharacters: the character ids on slots, hand cards not on the board, the alive count, the
 * first leader, and id-to-character maps for hand, pile and graveyard. PropagateDependencies hands
 * the team to each character, and UpdateFromGamerBattleTeam takes over another team's references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Infrastructure.Serialization;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.StageModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.BattleModule
{
	public class GamerBattleTeam : ServerDataModel, IGamerBattleTeam
	{
	    /// <summary>
	    /// Used only by MapPileUnitsToIdsFilteringLeader: a pile holding this many units or fewer
	    /// keeps its leader.
	    /// </summary>
	    private int minCardsBeforeLeaderComesIn = 1;

		public GamerBattleTeam()
		{
			// Assigning through the private property sets Deck, so a new team starts with an empty
			// GamerBattleDeck rather than null.
			deck = new GamerBattleDeck();
		}

        public IGamerStageDeck Deck { get; set; }

        [JsonProperty("deck")]
        [IsInheritedJsonProperty(false)]
	    private GamerBattleDeck deck
	    {
	        // Uses as, so when Deck holds some other IGamerStageDeck implementation this returns
	        // null and no deck is serialized.
	        get { return Deck as GamerBattleDeck; }
	        set { Deck = value; }
	    }

        [JsonProperty("domination")]
        public int[] Domination { get; set; }

		public IGamerBattleSlot[] Slots { get; set; }

        [JsonProperty("slot")]
		private GamerBattleSlot[] slots
        {
            // Converts between the interface-typed array and the concrete array type that the JSON
            // serializer reads and writes.
            get { return Slots.CastToArray<GamerBattleSlot, IGamerBattleSlot>(); }
	        set { Slots = value.CastToArray<IGamerBattleSlot, GamerBattleSlot>(); }
        }

		public Dictionary<int, IGamerBattleCharacter> BattleCharacters { get; set; }

        [IsInheritedJsonProperty(false)]
		[JsonProperty("chars")]
        private Dictionary<string,GamerBattleCharacter> battleCharacters
	    {
	        // JSON object keys are strings, so this converts the keys between string and int along
	        // with the value types.
	        get { return BattleCharacters.CastToDictionary<string, GamerBattleCharacter, int, IGamerBattleCharacter>(); }
	        set { BattleCharacters = value.CastToDictionary<int, IGamerBattleCharacter, string, GamerBattleCharacter>(); }
	    }

        public IClassBoostEvent StageClassBoosts { get; set; }

        [JsonProperty("boost")]
        [IsInheritedJsonProperty(false)]
	    private ClassBoostEvent stageClassBoosts 
	    { 
            get { return StageClassBoosts as ClassBoostEvent; }
            set { StageClassBoosts = value; }
	    }

	    /// <summary>
	    /// Assigns the other team's references directly, so both teams then share the same deck,
	    /// arrays and dictionary. Deck and Domination are always overwritten, even with null, while
	    /// slots are taken only when includeSlots is true, and characters only when the source has
	    /// them.
	    /// </summary>
	    public void UpdateFromGamerBattleTeam(IGamerBattleTeam gamerBattleTeam, bool includeSlots)
	    {
	        Deck = gamerBattleTeam.Deck;
	        Domination = gamerBattleTeam.Domination;
	        if (includeSlots)
	        {
	            Slots = gamerBattleTeam.Slots;	            
	        }

	        if (gamerBattleTeam.BattleCharacters != null)
	        {
	            BattleCharacters = gamerBattleTeam.BattleCharacters;
	        }
	    }

        public int[] SlotsCharacterIds
        {
            get
            {
		        if (Slots == null)
		        {
                    // An empty array makes UsedSlotsCount 0 when there are no slots.
                    return new int[0];
		        }

                return Slots.Select(x => x.BattleCharacterId).ToArray();
            }
        }

        public int UsedSlotsCount
        {
            get { return SlotsCharacterIds.Length; }
        }

        public int[] AvailableHandCards
        {
            get
            {
                // Except is a distinct set difference, so duplicates also collapse: hand [5,7,7,9]
                // with slots [7] gives [5,9].
                int[] onHandCharacterIds = Deck.HandCardsAlive.Except(SlotsCharacterIds).ToArray();
                return onHandCharacterIds;
            }
        }

        public int AvailableHandCardsCount
        {
            get { return AvailableHandCards.Length; }
        }

        public int TotalAliveCharacters
        {
			get
			{
				// Returns 0 when the converted character map is null.
				if(battleCharacters == null)
				{
					return 0;
				}


                // Only characters with Hp above 0 count; a character at exactly 0 is treated as
                // dead.
                return BattleCharacters.Count(x => x.Value.Hp > 0);
			}
        }

        public override void PropagateDependencies()
        {
            if (battleCharacters == null)
            {
                return;
            }

            // Each character first receives this team's dependencies through CloneDependencies,
            // and only then propagates to its own dependents.
            foreach (GamerBattleCharacter battleCharacter in battleCharacters.Values)
            {
                battleCharacter.CloneDependencies(this);
                battleCharacter.PropagateDependencies();
            }
            
        }

        public IGamerBattleSlot GetLastSlot()
		{
			// Reads through the private slots property, which converts the array on every access.
			int count = slots == null? 0 : slots.Length;
            if (count == 0)
            {
                return null;
            }
            else
            {
                return slots[count-1];
            }
        }

        public Dictionary<int,IGamerBattleCharacter> HandBattleCharacters
        {
			get { return MapUnitsToIds(Deck.HandCards); }
        }

        public KeyValuePair<int, IGamerBattleCharacter> LeaderBattleCharacter
        {
            get
            {
                IGamerBattleCharacter battleCharacter = null;
                // Scans the cards in deck order and returns the first leader found. TryGetValue
                // resets the out value to null on a miss, so a leader found earlier cannot carry
                // over to a later id. With no leader the result is the default pair: key 0, value
                // null.
                List<int> allCards = Deck.AllCards;
                for (int i = 0; i < allCards.Count; i++)
                {
                    BattleCharacters.TryGetValue(allCards[i], out battleCharacter);
                    if (battleCharacter != null && battleCharacter.Leader)
                    {
                        return new KeyValuePair<int, IGamerBattleCharacter>(allCards[i], battleCharacter);
                    }
                }

                return new KeyValuePair<int, IGamerBattleCharacter>();
            }
        }

        public Dictionary<int, IGamerBattleCharacter> PileBattleCharacters
        {
			get { return MapUnitsToIds(Deck.PileCards); }
        }

        public Dictionary<int, IGamerBattleCharacter> GraveyardBattleCharacters
        {
			get { return MapUnitsToIds(Deck.GraveyardCards); }
        }

        public bool IsRoundPureDomination(int roundId)
        {
            // Membership test on the round ids in Domination.
            return Domination.Contains(roundId);
        }

        public int GetCharacterIndexInHand(int battleCharacterId) 
        {
            // Gives a 1-based position and 0 when the id is absent, because IndexOf returns -1:
            // with hand [4,8,2], id 8 gives 2 and id 5 gives 0.
            return Array.IndexOf(deck.HandCards, battleCharacterId) + 1;
        }

        /// <summary>
        /// Keeps the leader only while the pile has at most minCardsBeforeLeaderComesIn units: a
        /// pile holding only the leader returns it, while a pile of three including the leader
        /// returns the other two.
        /// </summary>
        private Dictionary<int, IGamerBattleCharacter> MapPileUnitsToIdsFilteringLeader(int[] battleCharacterIds)
        {
            Dictionary<int, IGamerBattleCharacter> pileUnits = MapUnitsToIds(battleCharacterIds);
            int numberOfUnitsInPile = pileUnits.Count;

            if( numberOfUnitsInPile <= minCardsBeforeLeaderComesIn)
            {
                return pileUnits;
            }

            Dictionary<int, IGamerBattleCharacter> noLeaderPile = pileUnits.Where(x => !x.Value.Leader).ToDictionary(x => x.Key, x => x.Value);
            return noLeaderPile;
        }

        private Dictionary<int, IGamerBattleCharacter> MapUnitsToIds(int[] battleCharacterIds)
        {
       
            // An id of 0 marks an empty entry and is dropped before the lookup.
            int[] noZeroBattleCharacterIds = battleCharacterIds.Where(x => IsValidBattleCharacterId(x)).ToArray();

            // Any non-zero id must be present in BattleCharacters, and duplicate ids in the input
            // make ToDictionary throw ArgumentException.
            var battleCharacters = noZeroBattleCharacterIds.Select(x => CreateBattleCharacter(x)).ToDictionary(x => x.Key, x => x.Value);
            return battleCharacters;
        }

        private bool IsValidBattleCharacterId(int x)
        {
            return x != 0;
        }

        private KeyValuePair<int,IGamerBattleCharacter> CreateBattleCharacter(int battleCharacterId)
        {
            // The indexer throws KeyNotFoundException when the id is not in BattleCharacters,
            // rather than returning null.
            var battleCharacter = new KeyValuePair<int, IGamerBattleCharacter>(battleCharacterId, BattleCharacters[battleCharacterId]);
            return battleCharacter;
        }
	}
}
