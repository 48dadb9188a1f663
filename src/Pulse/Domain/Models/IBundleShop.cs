/*
 * Describes a bundle shop entry in which every member declared here is read-only, so callers can
 * read these values but not assign them through this interface. The bundle name, callout and
 * description each have a key and a localized string, and the entry keeps two banner ids.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule.Repositories;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.ShopModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Domain.Models {
  public interface IBundleShop : IDataModel, ILocalizedDataModel, IMasterDataModel {
    long BundleId { get; }
    string BundleNameLK { get; }
    string LocalizedBundleName { get; }
    int DisplayOrder { get; }
    long BannerId { get; }
    long WidgetBannerId { get; }
    bool ShowTimer { get; }
    bool ShowPrice { get; }
    string CalloutTextLK { get; }
    string LocalizedCalloutText { get; }
    string DescriptionLK { get; }
    string LocalizedDescription { get; }
  }
}
