/*
 * Holds one guild bank trade row: a product given by type, id and rarity, an amber gift count, a
 * gold cost and a per-buy maximum.
 */
using BridaFen.Pulse.Domain.Models;
namespace BridaFen.Pulse.Domain.Models {
  public interface IGuildBankTrade : IDataModel, IMasterDataModel {
    long Id { get; set; }
    int ProductType { get; set; }
    long ProductId { get; set; }
    long Rarity { get; set; }
    int AmbersToGift { get; set; }
    int GoldPurchaseCost { get; set; }
    int MaxPurchasePerBuy { get; set; }
  }
}
