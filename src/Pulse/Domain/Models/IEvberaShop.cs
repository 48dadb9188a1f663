/*
 * Describes an Evbera shop entry. It holds SKUs for Android, iOS and Unity plus a single SKU,
 * promo and highlight text in key and localized forms, a banner id and price data. Every member
 * declared here is read-only except EVBERABundle, which is settable and typed as VCBundle.
 */
using BridaFen.Pulse.Domain.ShopModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule.Repositories;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using LCD.Bank;

using UnityEngine;

namespace BridaFen.Pulse.Domain.Models {
  public interface IEvberaShop : IDataModel, ILocalizedDataModel, IMasterDataModel {
    long EvberaId { get; }
    string AndroidSKU { get; }
    string IosSKU { get; }
    string UnitySKU { get; }
    string SKU { get; }
    string PromoTextLK { get; }
    string LocalizedPromoText { get; }
    string HighlightTextLK { get; }
    string LocalizedHighlightText { get; }
    long BannerId { get; }
    VCBundle EVBERABundle { get; set; }
    bool IsInviteItem { get; }
    double UsdPrice { get; }
    double Price { get; }
    int Value { get; }
    string Detail { get; }
    string DisplayPrice { get; }
  }
}
