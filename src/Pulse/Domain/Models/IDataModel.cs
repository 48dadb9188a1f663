/*
 * Base of every model shown here: a settable IDataModelService plus a read-only
 * AreDependenciesSolved flag.
 */
namespace BridaFen.Pulse.Domain.Models {
  public interface IDataModel {
    BridaFen.Pulse.Domain.MasterDataModule.Services.IDataModelService DataModelService { get; set; }
    bool AreDependenciesSolved { get; }
  }
}
