/*
 * Holds one level-up condition row for a ProfileId and Level, with a Rate and a Pain value.
 */
using BridaFen.Pulse.Domain.Models;
namespace BridaFen.Pulse.Domain.Models {
  public interface IActiveSkillLevelUpCondition : IDataModel, IMasterDataModel {
    long Id { get; set; }
    int ProfileId { get; set; }
    int Level { get; set; }
    double Rate { get; set; }
    int Pain { get; set; }
  }
}
