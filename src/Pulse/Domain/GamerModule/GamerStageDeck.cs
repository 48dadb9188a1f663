/*
 * A player's deck in a stage, held as three arrays of battle character ids for hand, pile and
 * graveyard and filled from JSON. A 0 in the hand marks an empty slot: HandCardsAlive drops it,
 * while the index lookup keeps slot positions.
 */
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerStageDeck: IGamerStageDeck
    {

		[JsonProperty("hand")]
        public int[] HandCards { get; set; }

		[JsonProperty("pile")]
        public int[] PileCards { get; set; }

		[JsonProperty("graveyard")]
        public int[] GraveyardCards { get; set; }

        /// <summary>
        /// A hand of [5, 0, 7] yields [5, 7], and a null hand yields an empty array.
        /// </summary>
        public int[] HandCardsAlive { get { return HandCards == null
                    ? new int[0] 
                    : HandCards.Where (x => x != 0).ToArray (); } }
        
        /// <summary>
        /// Returns the first slot holding the id, or -1 when none does; HandCards must not be null.
        /// </summary>
        public int GetCardHandIndexByCharId(int battleCharacterId) {
            for (int i = 0; i < HandCards.Length; i++) {
                if (HandCards[i] == battleCharacterId) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// All three arrays must be set, or joining them throws.
        /// </summary>
        public override string ToString ()
        {
            return string.Format ("Deck... Hand: {0} - Pile: {1} - Graveyard: {2}", string.Join(",", HandCards.Select(x => x.ToString()).ToArray()), string.Join(",", PileCards.Select(x => x.ToString()).ToArray()), string.Join(",", GraveyardCards.Select(x => x.ToString()).ToArray()));
        }

        /// <summary>
        /// Builds a new list on each read, with hand then pile then graveyard and zeros included;
        /// all three arrays must be set.
        /// </summary>
        public List<int> AllCards {
            get {
                List<int> allCards = new List<int>();
                allCards.AddRange(HandCards);
                allCards.AddRange(PileCards);
                allCards.AddRange(GraveyardCards);
                return allCards;
            }
        }
    }
}
