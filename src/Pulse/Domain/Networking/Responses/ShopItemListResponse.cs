/*
 * Response holding shop items from JSON key "list" and pushing this response's dependencies down
 * to each one.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.ShopModule.Models;
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class ShopItemListResponse: DataModelResponse
    {
        public ShopItemListResponse()
        {
        }

        [JsonProperty("list")]
        public GamerShopItem[] GamerShopItemList { get; set; }

        public override void PropagateDependencies()
        {
            if(this.GamerShopItemList != null)
            {
                for(int i = 0; i < this.GamerShopItemList.Length; i++)
                {
                    // Cloning comes before each item's own propagation. A null list skips the
                    // loop, and base propagation always runs last.
                    GamerShopItemList[i].CloneDependencies(this);
                    GamerShopItemList[i].PropagateDependencies();
                }
            }

            base.PropagateDependencies();
        }
    }
}
