/*
 * Describes a gacha offer: its payment type, currency, price and spin count, its claim limits and
 * scheduling ints, and the template and prefab used to show it. A single GachaWeightId sits beside
 * a GachaWeightIds list, and NextOfferId refers to another offer by id. Only GachaOfferDetails is
 * read-only; every other member declared here is settable.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GachaModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule.Constants;
namespace BridaFen.Pulse.Domain.Models {
  public interface IGachaOffer : IDataModel, IMasterDataModel {
    long Id { get; set; }
    long GachaWeightId { get; set; }
    List<long> GachaWeightIds { get; set; }
    string Name { get; set; }
    long GachaId { get; set; }
    int PaymentType { get; set; }
    int CurrencyId { get; set; }
    int Price { get; set; }
    int SpinCount { get; set; }
    int MaxBatchOfferClaim { get; set; }
    int OfferClaimLimit { get; set; }
    int OfferClaimLimitType { get; set; }
    long NextOfferId { get; set; }
    int DisplayOrder { get; set; }
    int Priority { get; set; }
    int StartAt { get; set; }
    int EndAt { get; set; }
    int ExpireAt { get; set; }
    int StartHour { get; set; }
    int EndHour { get; set; }
    string TemplateName { get; set; }
    string PrefabFilepath { get; set; }
    bool Primary { get; set; }
    IGachaOfferDetail GachaOfferDetails { get; }
    bool ShowConfirmationPopup { get; set; }
  }
}
