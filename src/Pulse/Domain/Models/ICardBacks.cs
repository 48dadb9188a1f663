/*
 * Describes a card back item with name and description text in settable and localized forms, a
 * sell value, an asset id and a read-only IsPrimary flag.
 */
using BridaFen.Pulse.Domain.Models;
namespace BridaFen.Pulse.Domain.Models {
  public interface ICardBacks : IDataModel, ILocalizedDataModel, IMasterDataModel {
    long Id { get; set; }
    string Name { get; set; }
    string NameLK { get; set; }
    string LocalizedName { get; }
    string Desc { get; set; }
    string DescLK { get; set; }
    string LocalizedDesc { get; }
    int SellValue { get; set; }
    long AssetId { get; set; }
    bool IsPrimary { get; }
  }
}
