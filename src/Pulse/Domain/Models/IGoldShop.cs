/*
 * Describes a gold shop entry that refers to a purchase by PurchaseId and exposes it as a
 * read-only IPurchase. It also holds promo and highlight text in key and localized forms and a
 * banner id. Every member declared here is read-only.
 */
using BridaFen.Pulse.Domain.ShopModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule.Repositories;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using LCD.Bank;

using UnityEngine;
using BridaFen.Pulse.Domain.BannerModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
namespace BridaFen.Pulse.Domain.Models {
  public interface IGoldShop : IDataModel, ILocalizedDataModel, IMasterDataModel {
    long PurchaseId { get; }
    string PromoTextLK { get; }
    string LocalizedPromoText { get; }
    string HighlightTextLK { get; }
    long BannerId { get; }
    string LocalizedHighlightText { get; }
    IPurchase Purchase { get; }

  }
}
