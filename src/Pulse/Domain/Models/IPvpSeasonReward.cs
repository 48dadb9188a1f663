/*
 * Link row that ties a season reward id and a tier id to a reward id.
 */
namespace BridaFen.Pulse.Domain.Models
{
    public interface IPvpSeasonReward : IDataModel, IMasterDataModel
    {
        long SeasonRewardId { get; set; }
        long TierId { get; set; }
        long RewardId { get; set; }
    }
}
