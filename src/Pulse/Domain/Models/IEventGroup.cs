/*
 * Holds an event group's id, name key and Order, all settable, with a read-only Name counterpart.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.MasterDataModule.Services;

namespace BridaFen.Pulse.Domain.Models {
  public interface IEventGroup : IDataModel, ILocalizedDataModel, IMasterDataModel {
    long Id { get; set; }
    string NameLK { get; set; }
    int Order { get; set; }
    string Name { get; }
  }
}
