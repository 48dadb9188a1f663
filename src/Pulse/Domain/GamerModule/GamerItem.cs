/*
 * Pairs an item id with the quantity held, as read from JSON. ToString prints both; for item 12
 * with quantity 3 it gives "[GamerItem: ItemId=12, Quantity=3]".
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerItem : ServerDataModel, IGamerItem
    {
        public GamerItem()
        {
        }

        [JsonProperty("itemId")]
        public long ItemId { get ; set ; }

        [JsonProperty("quantity")]
        public int Quantity { get ; set ; }

        public override string ToString()
        {
            return string.Format("[GamerItem: ItemId={0}, Quantity={1}]", ItemId, Quantity);
        }
        
    }
}
