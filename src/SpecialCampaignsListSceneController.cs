/*
 * Builds the special campaigns list. For each event group with live events of type "SD", it adds a
 * divider followed by one banner per event, each carrying its event reward and PVE class boost. If
 * no group yields anything, a popup leads back to the home scene. Otherwise the scroll delegate
 * receives the data along with tap and expiry callbacks. Tapping a banner sets the world map
 * service up for that event's world and pushes the world map scene, and an expiry rebuilds the
 * list.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Common;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.ClassBoostModule.Services;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Models.SpecialCampaigns;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.ClassBoostModule.Constants;
using BridaFen.Pulse.App.Controllers.SpecialCampaignsList;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.MVP.Popups.Messages;

public class SpecialCampaignsListSceneController : BaseNavigationSceneController
{
    /// <summary>
    /// Rebuilt from scratch by SetupScrollData; it holds divider and banner entries in display
    /// order.
    /// </summary>
    private List<SpecialCampaignsListCellData> scrollData = new List<SpecialCampaignsListCellData>();
    private const string NO_EVENTS_TITLE_KEY = "loc_no_events_popup_title";
    private const string NO_EVENTS_MESSAGE_KEY = "loc_no_events_popup_message";

    [SerializeField]
    private EnhancedScroller scroller;
    [SerializeField]
    private SpecialCampaignsListElementDictionary elementDictionary;

    SpecialCampaignsListScrollDelegate scrollDelegate = new SpecialCampaignsListScrollDelegate();
    [Inject]
    private IWorldMapService _worldMapService;
    [Inject]
    private IEventService _eventService;
    [Inject]
    private IClassBoostService _classBoostService;
    [Inject]
    private IPopupRequestService _popupRequestService;
    [Inject]
    private IPopupService _popupService;
    [Inject]
    private ILocalizationService _localizationController;

    public override void Initialize()
    {
        base.Initialize();
        SetupScrollData();
    }

    private void SetupScrollData()
    {
        // Cleared first because HandleEventExpired calls this again, and appending would duplicate
        // entries.
        scrollData.Clear();

        var eventGroups = _eventService.EventGroups;
        for (var i = 0; i < eventGroups.Count; i++)
        {
            var eventGroup = eventGroups[i];
            // Only live events of type "SD" count, and a group with none contributes no divider
            // either. For example, group A with two such events and group B with none give divider
            // A, banner, banner.
            var events = _eventService.LiveEventsForGroupOfType(eventGroup, "SD");
            if (events.IsNullOrEmpty())
            {
                continue;
            }

            scrollData.Add(new SpecialCampaignsListDividerData(eventGroup.Name));

            for (var j = 0; j < events.Count; j++)
            {
                var eventSpecial = events[j];
                // Each banner carries its event, the event reward and PVE class boost for its
                // dungeon world (both null without dungeon data), and the event's size and timer
                // flags.
                scrollData.Add(new SpecialCampaignsListBannerData(
                    eventSpecial,
                    GetEventReward(eventSpecial.SpecialDungeonData),
                    GetClassBoost(eventSpecial.SpecialDungeonData),
                    eventSpecial.EventDetail.IsLarge,
                    eventSpecial.EventDetail.ShowTimer
                    ));
            }
        }

        // With no entries, the scroller is not initialized and the no-events popup is shown
        // instead.
        if (scrollData.IsNullOrEmpty())
        {
            NoEventsPopup();
            return;
        }

        scrollDelegate.Init(scroller, scrollData, elementDictionary, HandleRegionTapped, HandleEventExpired);
    }

    private IEventReward GetEventReward(IEventSpecialDungeon eventSpecialDungeon)
    {
        return eventSpecialDungeon == null ? null : _eventService.GetActiveEventRewardByWorldId(eventSpecialDungeon.WorldId);
    }

    private IClassBoost GetClassBoost(IEventSpecialDungeon eventSpecialDungeon)
    {
        return eventSpecialDungeon == null ? null : _classBoostService.GetClassBoost(eventSpecialDungeon.WorldId, ClassBoostConstants.GameType.PVE);
    }

    private void HandleRegionTapped(SpecialCampaignsListBannerData cellData)
    {
        // Requires the event to have dungeon data. The service is set to difficulty 1, the stage
        // map state and no region map, which WorldMapSceneController reads on load to show the
        // banner and to pass the back button to base navigation.
        _worldMapService.CurrentWorld = cellData.Event.SpecialDungeonData.WorldId;
        _worldMapService.CurrentDifficulty = 1;
        _worldMapService.CurrentState = WorldMapState.StageMap;
        _worldMapService.noRegionMap = true;

        _screenNavigationService.Push(_sceneRequestService.BuildSceneRequestModel<WorldMapSceneRequestModel>("WorldMapScene"), LoadingType.FullScreen);
    }
    private void HandleEventExpired()
    {
        SetupScrollData();
    }
    private void NoEventsPopup()
    {
        // Both the OK action and the close action return to home.
        var popupModel = _popupRequestService.GetSimpleOKPopup(
                "StandardPopup",
                _localizationController.GetStringForKey(NO_EVENTS_TITLE_KEY),
                _localizationController.GetStringForKey(NO_EVENTS_MESSAGE_KEY),
                ReturnToHome,
                ReturnToHome);
        _popupService.Push(popupModel, LoadingType.TimeBasedSpinnerOverlay);
    }
    private void ReturnToHome()
    {
        // Pops navigation back to HomeScene with a full-screen loading transition.
        _screenNavigationService.PopUntil("HomeScene", LoadingType.FullScreen);
    }


}
