/*
 * Fills one special-campaign banner cell from its data: the tap handler, expiration timer, banner
 * art, title and subtext, plus the optional event-reward and class-boost widgets. Configure is
 * static and runs the setup of every part on each call, so a reused cell view shows the new
 * event's values.
 */
using BridaFen.Pulse.App.Controllers.ClassBoost;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Common.Cells;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Models.SpecialCampaigns;
using BridaFen.Pulse.Presentation.Views.EventRewardModule;
using BridaFen.Pulse.Presentation.Views.SpecialCampaigns.Cells;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.SpecialCampaignsList
{
    

    /// <summary>
    /// This class holds no state, and Configure is its only public entry point.
    /// </summary>
    public class SpecialCampaignsListBannerViewController
    {
        public static void Configure(
            SpecialCampaignsListBannerView view,
            SpecialCampaignsListBannerData data,
            DynamicSizeEnhancedScrollerCellView.CellTappedDelegate onCellTapped,
            TimerController.TimerFinishedDelegate onExpirationTimerFinished)
        {
            //banner click behavior
            view.ResetOnTapped(onCellTapped);
            
            //expiration timer
            ConfigureExpirationTimer(
                view.timerRoot,
                view.expirationTimer,
                data.Event,
                onExpirationTimerFinished,
                data.ShowTimer);
            
            //banner prefab
            ConfigureBannerPrefab(
                view.bannerPrefabProxy,
                data.Event);
            
            //title
            ConfigureTitle(
                view.titleText,
                data.Event);
            
            //subtext
            ConfigureSubtext(
                view.subtextText,
                data.Event);
            
            //eventReward
            ConfigureEventReward(
                view.pveEventRewardView,
                data.EventReward);
            
            
            // class boost
            ConfigureClassBoost(
                view.multiClassBoostController,
                data.ClassBoost);
        }

        private static void ConfigureExpirationTimer(
            GameObject timerRoot,
            TimerController expirationTimer,
            IEvent data,
            TimerController.TimerFinishedDelegate onExpirationTimerFinished,
            bool showTimer)
        {
            // Only the root's visibility follows showTimer. The timer below is restarted either
            // way, so the expiration callback can still fire while the timer is hidden.
            timerRoot.SetActive(showTimer);
            // Stopping the timer before re-hooking it keeps an earlier countdown from finishing
            // into the new callback.
            expirationTimer.StopTimer();
            expirationTimer.ResetOnTimerFinished(onExpirationTimerFinished);
            // The countdown starts from the event's TimeRemaining at the moment the cell is
            // configured.
            expirationTimer.StartTimer(data.TimeRemaining);
        }
        
        private static void ConfigureBannerPrefab(
            PrefabProxy bannerSpriteProxy,
            IEvent data)
        {
            // The bundle name and the asset name both come from AssetPath for this event, and the
            // proxy is pointed at that pair.
            bannerSpriteProxy.ChangeAsset(
                AssetPath.GetEventBannerSpriteBundleName(data),
                AssetPath.GetEventBannerSpriteAssetName(data));
        }
        
        private static void ConfigureTitle(
            Text titleText,
            IEvent data)
        {
            titleText.text = data.EventDetail.BannerTitle;  
        }
        
        private static void ConfigureSubtext(
            Text subtextText,
            IEvent data)
        {
            subtextText.text = data.EventDetail.BannerSubText;
        }
        
        private static void ConfigureEventReward(
            EventRewardBadgeView eventRewardBadgeView,
            IEventReward eventReward)
        {
            // A view without a badge is skipped entirely. A null reward hides the badge instead of
            // leaving an earlier reward visible.
            if (eventRewardBadgeView != null)
            {
                if (eventReward != null)
                {
                    eventRewardBadgeView.gameObject.SetActive(true);
                    eventRewardBadgeView.Setup(eventReward);
                }
                else
                {
                    eventRewardBadgeView.gameObject.SetActive(false);
                }
            }
        }

        private static void ConfigureClassBoost(
            MultiClassBoostController multiClassBoostController,
            IClassBoost classBoost)
        {
            // This follows the same pattern as the reward badge: no controller means nothing to
            // do, a null boost hides it, and otherwise it is shown and initialized.
            if (multiClassBoostController != null)
            {
                if (classBoost != null)
                {
                    multiClassBoostController.gameObject.SetActive(true);
                    multiClassBoostController.Initialize(classBoost);
                }
                else
                {
                    multiClassBoostController.gameObject.SetActive(false);
                }
            }
        }
    }
}
