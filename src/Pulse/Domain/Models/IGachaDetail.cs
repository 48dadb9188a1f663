/*
 * Describes a gacha's Group and OrderInGroup, with a read-only IGachaGroup model, text keys, an
 * info url and a name key.
 */
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
namespace BridaFen.Pulse.Domain.Models {
  public interface IGachaDetail : IDataModel, IMasterDataModel {
    long Id {get;set;}
    int Group {get;set;}
    int OrderInGroup {get;set;}
    IGachaGroup GachaGroup { get; }
    string ShortDescLK { get; }
    string LongDescLK { get; }
    string InfoUrl { get; }
    string GachaNameLocKey { get; }
  }
}
