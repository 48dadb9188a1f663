/*
 * Holds a gacha group's id, name key and type string; IGachaDetail exposes this type as
 * GachaGroup.
 */
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
namespace BridaFen.Pulse.Domain.Models {
  public interface IGachaGroup : IDataModel, IMasterDataModel {
    long Id { get; set; }
    string NameLK { get; set; }
    string Type { get; set; }
  }
}
