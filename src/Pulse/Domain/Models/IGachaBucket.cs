/*
 * Holds one bucket row: a GachaBucketId with a product type, a product id and a quantity.
 */
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models {
  public interface IGachaBucket : IDataModel, IMasterDataModel {
    long GachaBucketId { get; set; }
    int ProductType { get; set; }
    long ProductId { get; set; }
    int Quantity { get; set; }
  }
}
