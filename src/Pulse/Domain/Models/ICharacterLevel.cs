/*
 * Holds one row that pairs a Level with its Xp value, both as settable ints.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
namespace BridaFen.Pulse.Domain.Models {
  public interface ICharacterLevel : IDataModel, IMasterDataModel {
    int Level { get; set; }
    int Xp { get; set; }
  }
}
