/*
 * Holds a difficulty's id and name, both settable, plus a read-only localized name.
 */
using BridaFen.Pulse.Domain.Models;
namespace BridaFen.Pulse.Domain.Models {
  public interface IDifficulty : IDataModel, ILocalizedDataModel, IMasterDataModel {
    long Id { get; set; }
    string Name { get; set; }
    string LocalizedName { get; }
    string NameLK { get; set; }
  }
}
