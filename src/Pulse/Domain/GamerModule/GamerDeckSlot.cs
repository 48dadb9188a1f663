/*
 * One deck position, holding a character id, its spent skill points and the leader flag under the
 * short JSON keys "id", "pt" and "leader". Clone copies all three values into a new instance,
 * which GamerDeck.Clone relies on.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerDeckSlot : IGamerDeckSlot
    {
        
        public GamerDeckSlot() 
        {
        }

        [JsonProperty("id")]
        public long CharId { get; set; }

        [JsonProperty("pt")]
        public int SkillPoints { get; set;}

        [JsonProperty("leader")]
        public bool IsLeader { get; set; }

        public object Clone()
        {
            GamerDeckSlot deckSlot = new GamerDeckSlot();
            deckSlot.CharId = CharId;
            deckSlot.SkillPoints = SkillPoints;
            deckSlot.IsLeader = IsLeader;

            return deckSlot;
        }
    }
}
