/*
 * Holds a currency's id with name and description text, all settable; the interface declares no
 * localized getters.
 */
using BridaFen.Pulse.Domain.Models;
namespace BridaFen.Pulse.Domain.Models {
  public interface ICurrency : IDataModel, IMasterDataModel {
    long Id {get;set;}
    string Name {get;set;}
    string NameLK {get;set;}
    string Desc {get;set;}
    string DescLK {get;set;}
  }
}
