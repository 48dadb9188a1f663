/*
 * Campaign row that links an int Type and a RewardId to int StartAt and EndAt bounds.
 */
namespace BridaFen.Pulse.Domain.Models
{
    public interface IRewardCampaign : IDataModel, IMasterDataModel
    {
        long Id { get; set; }
        int Type { get; set; }
        long RewardId { get; set; }
        int StartAt { get; set; }
        int EndAt { get; set; }
    }
}
