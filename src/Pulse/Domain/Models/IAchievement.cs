/*
 * Describes one achievement record. Settable raw fields such as Stat, Amount, RewardId, ModType
 * and Slot sit beside read-only counterparts (Reward, ModifierType, SlotType and the localized
 * texts) that implementers supply. Because it extends IMasterDataModel, it meets the constraint on
 * the master-data getters of IDataModelService.
 */
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using BridaFen.Pulse.Domain.Models;
namespace BridaFen.Pulse.Domain.Models {
  public interface IAchievement : IDataModel, ILocalizedDataModel, IMasterDataModel {
    long Id { get; set; }
    int Stat { get; set; }
    string Title { get; set; }
    string TitleLK { get; set; }    
    string LocalizedTitle { get; }
    string Desc { get; set; }
    string DescLK { get; set; }
    string LocalizedDesc { get; }
    int Amount { get; set; }
    long RewardId { get; set; }
    IReward Reward { get; }
    int ModType { get; set; }
    AchievementConstants.ModifierType ModifierType { get; }
    long Modifier { get; set; }
    int Slot { get; set; }
    AchievementConstants.AchievementType SlotType { get; }
    long UnlockedBy { get; set; }
    string DetailsText { get; set; }
    string DetailsTextLK { get; set; }
    string LocalizedDetailsText { get; }
  }
}
