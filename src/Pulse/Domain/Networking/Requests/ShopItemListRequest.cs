/*
 * Request type with no fields of its own; its Path is "/shopItem/list".
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class ShopItemListRequest: BaseRequest
    {
        public ShopItemListRequest()
        {
        }

        public override string Path
        {
            get { return "/shopItem/list"; }
        }
    }
}
