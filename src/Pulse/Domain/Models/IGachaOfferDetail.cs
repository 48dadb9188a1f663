/*
 * Describes display data for one gacha offer, keyed by GachaOfferId. It holds five settable texts,
 * each with its key, and a background asset type as both int and enum with a parameter. It also
 * holds button and info-line keys and two rarity prefixes with their rarities. Every member from
 * BgAssetType onward is read-only.
 */
using BridaFen.Pulse.Domain.GachaModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule.Constants;

namespace BridaFen.Pulse.Domain.Models {
  public interface IGachaOfferDetail : IDataModel, IMasterDataModel {
    long GachaOfferId { get; set; }
    string Text1 { get; set; }
    string Text1LK { get; set; }
    string Text2 { get; set; }
    string Text2LK { get; set; }
    string Text3 { get; set; }
    string Text3LK { get; set; }
    string Text4 { get; set; }
    string Text4LK { get; set; }
    string Text5 { get; set; }
    string Text5LK { get; set; }
    int BgAssetType { get; }
    GachaConstants.GachaOfferBgAssetType BgAssetTypeEnum { get; }
    string BgParam { get; }
    string OfferButtonHeaderLK { get; }
    string OfferButtonFooterLK { get; }
    string InfoLineLK { get; }
    string FirstRarityPrefix { get; }
    int FirstRarity { get; }
    string SecondRarityPrefix { get; }
    int SecondRarity { get; }
  }
}
