/*
 * Holds one featured product, given by type and id, for an offer id.
 */
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
namespace BridaFen.Pulse.Domain.Models {
  public interface IGachaFeatured : IDataModel, IMasterDataModel {
    long OfferId { get; set; }
    int ProductType { get; set; }
    long ProductId { get; set; }
  }
}
