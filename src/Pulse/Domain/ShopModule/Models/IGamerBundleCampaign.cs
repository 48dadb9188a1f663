/*
 * Describes a time-limited bundle campaign with store SKUs for each platform, a purchase limit and
 * its rewards. The combined SKU, remaining time and quantity, and availability are exposed
 * read-only.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.ShopModule.Models {
  public interface IGamerBundleCampaign {
    long Id { get; set; }
    int StartAt { get; set; }
    int EndAt { get; set; }
    int Limit { get; set; }
    long RewardId { get; set; }
    string AndroidSKU { get; set; }
    string IosSKU { get; set; }
    string UnitySKU { get; set; }
    int Purchased { get; set; }
    string SKU { get; }
    IBundleShop BundleShop { get; }
    LCD.Bank.VCBundle EVBERABundle { get; set; }
    string DisplayPrice { get; }
    System.Collections.Generic.List<IReward> Rewards { get; }
    int TimeLeft { get; }
    int QuantityLeft { get; }
    bool Available { get; }
    /// <summary>
    /// Rewards has no setter, so this is the interface's only way to supply the reward list.
    /// </summary>
    void SetRewardList(System.Collections.Generic.List<IReward> rewardList);
  }
}
