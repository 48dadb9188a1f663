/*
 * Scroller cell for a special-campaign banner. It exposes its banner, timer, text, reward badge
 * and class-boost parts for other code to fill. Initialize runs injection on the cell's game
 * object when the injected flag is false.
 */
using UnityEngine;
using UnityEngine.UI;
using BridaFen.Pulse.App.Controllers.Common.Cells;
using BridaFen.Pulse.Presentation.Views.EventRewardModule;
using BridaFen.Pulse.App.Controllers.ClassBoost;

namespace BridaFen.Pulse.Presentation.Views.SpecialCampaigns.Cells
{
  public class SpecialCampaignsListBannerView : DynamicSizeEnhancedScrollerCellView
  {
    public PrefabProxy bannerPrefabProxy;
    public SpriteProxy bannerSpriteProxy;
    public BridaFen.Pulse.App.Controllers.Common.TimerController expirationTimer;
    public Text titleText;
    public Text subtextText;

    public EventRewardBadgeView pveEventRewardView;

    public MultiClassBoostController multiClassBoostController;

    public GameObject timerRoot;

    private bool injected;

    public void Initialize()
    {
      if (!this.injected)
      {
        this.gameObject.Inject();
      }
    }
  }
}
