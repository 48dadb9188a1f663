namespace BridaFen.Pulse.Domain.Models {
  /// <summary>
  /// A row of the master data: the service stores and looks these up by type and id.
  /// </summary>
  public interface IMasterDataModel : IDataModel {
  }
}
