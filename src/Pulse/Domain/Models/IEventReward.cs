/*
 * Describes a PvE event reward for a world. It holds XP, gold and energy multipliers, a
 * StartAt/EndAt pair, an IsActive flag, a reward type and a Value. Every member is read-only.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.EventModule.Constants;

namespace BridaFen.Pulse.Domain.Models {
  public interface IEventReward : IDataModel, ILocalizedDataModel, IMasterDataModel {
    long Id { get; }
    long WorldId { get; }
    double XpMult { get; }
    double GoldMult { get; }
    double EnergyMult { get; }
    int StartAt { get; }
    int EndAt { get; }
    bool IsActive { get; }
    EventConstants.PveEventRewardType PveEventRewardType { get; }
    double Value { get; }
  }
}
