/*
 * Values follow declaration order from 0, so inserting a member renumbers every later one.
 */
namespace BridaFen.Pulse.Presentation.Models.SpecialCampaigns {

  public enum SpecialCampaignsListElementType {
    Divider,
    SmallBanner,
    LargeBanner,
    LargeEventRewardBanner,
    SmallEventRewardBanner
  }
}
