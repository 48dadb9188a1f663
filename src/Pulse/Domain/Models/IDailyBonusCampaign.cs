/*
 * Holds a daily bonus campaign's id, type string, group and StartAt/EndAt pair as ints.
 */
using BridaFen.Pulse.Domain.Models;
namespace BridaFen.Pulse.Domain.Models {
  public interface IDailyBonusCampaign : IDataModel, IMasterDataModel {
    long CampaignId { get; set; }
    string DbType { get; set; }
    string Group { get; set; }
    int StartAt { get; set; }
    int EndAt { get; set; }
  }
}
