/*
 * Shape of one entry in the array that IShopRepository.PurchaseBundle hands to its onDone
 * callback.
 */
namespace BridaFen.Pulse.Domain.ShopModule.Models {
  public interface IGamerBundleIAP {

    long Id { get; set; }

    int Type { get; set; }

    int Value { get; set; }

    int Quantity { get; set; }

    string Msg { get; set; }

    int ReceivedAt { get; set; }

    int ExpiredAt { get; set; }
  }
}
