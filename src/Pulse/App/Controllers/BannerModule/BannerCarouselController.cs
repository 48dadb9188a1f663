/*
 * Drives a looping banner carousel. It takes the active banners from the banner service, loads the
 * banner at the current index into the carousel view's middle item, and keeps the page indicator
 * and a fader overlay in step as the view moves. Initialize loads the banners and subscribes to
 * the view's item and movement events; OnDisable removes those subscriptions and the press
 * handlers on the items. A pressed banner is routed by its Type to scene navigation, an LCD action
 * or opening a URL, with Destination and SceneModel carrying the target and its arguments.
 */
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.App.LCDControllers;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.BannerModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RegionModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Presentation.Popups;
using BridaFen.Pulse.Presentation.Views.BannerModule;
using BridaFen.Pulse.Domain.Networking.Responses;
using LCD;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.Pulse.App.Tools.Web;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Controllers.Common;

namespace BridaFen.Pulse.App.Controllers.BannerModule
{
    public class BannerCarouselController : MonoBehaviour
    {
        [SerializeField] private BannerCarouselView carouselView;
        [SerializeField] private Image fader;
        [SerializeField] private PageIndicator pageIndicator;
        /// <summary>
        /// Multiplies the view's middle position and movement direction before indexing. With the
        /// default of -1 the banner index runs opposite to the view's position: middle position 2
        /// becomes -2 before it is wrapped into range.
        /// </summary>
        [SerializeField] private int rotationDirection = -1;
        [Inject] private IBannerService _bannerService;
        [Zenject.Inject] private ISceneRequestService _sceneRequestService;
        [Zenject.Inject] private IScreenNavigationService _screenNavigationService;
        [Zenject.Inject] private IWorldMapService _worldMapService;
        [Zenject.Inject] private IRegionService _regionService;
        [Zenject.Inject] private IGamerService _gamerService;
        [Zenject.Inject] private LCDController _lcdController;
        [Zenject.Inject] private IErrorService _errorService;
        [Zenject.Inject] private IErrorController _errorController;
        [Zenject.Inject] private IStageService _stageService;
        [Zenject.Inject] private IEventService _eventService;
        [Zenject.Inject] private ILocalizationService _localizationService;
        [Zenject.Inject] private IPopupService _popupService;
        [Zenject.Inject] private IPopupRequestService _popupRequestService;
        [Zenject.Inject] private IWebURLHelpService _urlService;

        /// <summary>
        /// Filled in Initialize. The methods that count or index banners read this list, so they
        /// rely on Initialize having run first.
        /// </summary>
        private List<IBanner> bannerList;
        /// <summary>
        /// Item views received through the view's OnInitializeItems event. CleanResources and the
        /// unsubscription in OnDisable walk this array.
        /// </summary>
        private BannerItemView[] items;

        /// <summary>
        /// Index into bannerList of the banner shown in the middle item, wrapped into the range 0
        /// to Count - 1 by NormalizeCurrentBannerIndex.
        /// </summary>
        private int currentBannerIndex = 0;

        void Awake()
	    {
		
	    }

        /// <summary>
        /// With one banner or none there is nothing to rotate to, so auto-movement stops and
        /// dragging is turned off. With more, dragging is re-enabled, but auto-movement is left as
        /// it is.
        /// </summary>
        private void SingleItemCheck()
        {
            if (bannerList.Count <= 1)
            {
                carouselView.StopAutoMovement();
                carouselView.DragMovementEnabled = false;
            }
            else
            {
                carouselView.DragMovementEnabled = true;
            }
        }

        /// <summary>
        /// Starts from the first banner and re-reads the active list. The view's events are
        /// subscribed before Reset is called, so any events that Reset raises are already handled.
        /// Handlers are added with +=, so pairing each Initialize with an OnDisable keeps a single
        /// subscription of each.
        /// </summary>
        public void Initialize()
        {
            currentBannerIndex = 0;
            bannerList = GetActiveBanners();
            pageIndicator.NumPages = bannerList.Count;
            carouselView.OnInitializeItems += InitializeItems;
            carouselView.OnMovement += OnCarouselViewMovement;
            carouselView.Reset();
            SingleItemCheck();
        }

        /// <summary>
        /// Forwards to each item view. The items array is only set once the view has raised
        /// OnInitializeItems.
        /// </summary>
        public void CleanResources()
        {
            for (int i = 0; i < items.Length; i++)
            {
                items[i].CleanResources();
            }
        }

        /// <summary>
        /// Removes what Initialize and InitializeItems attached. For standard C# events, removing a
        /// handler that was never added has no effect.
        /// </summary>
        void OnDisable()
        {
            carouselView.OnInitializeItems -= InitializeItems;
            carouselView.OnMovement -= OnCarouselViewMovement;
            UnsuscribeToBannerPressed();
        }

        List<IBanner> GetActiveBanners()
        {
            return _bannerService.GetActiveBanners();
        }

        /// <summary>
        /// Keeps the views even when there are no banners, so cleanup still reaches them. Press
        /// handlers are attached and a banner is shown only when the list is non-empty.
        /// </summary>
        private void InitializeItems(BannerItemView[] items)
        {
            this.items = items;

            if (bannerList.Count <= 0)
            {
                return;
            }

            GoToCurrentBanner();
            foreach (BannerItemView item in items)
            {
                // Removing the handler before adding it keeps a single HandleBannerPressed
                // subscription per item if the view raises OnInitializeItems more than once.
                ClearDelegates(item);
                item.OnBannerPressed += HandleBannerPressed;
            }
        }

        /// <summary>
        /// Called by the view while it moves. Besides updating the index, the fader's alpha is set
        /// to 1 - factor: factor 0.25 gives alpha 0.75, and factor 1 makes the fader fully
        /// transparent.
        /// </summary>
        private void OnCarouselViewMovement(int currentMiddlePosition, float factor, int movementDirection)
        {
            // Rotation
            currentMiddlePosition *= rotationDirection;
            movementDirection *= rotationDirection;

            NormalizeCurrentBannerIndex(currentMiddlePosition, movementDirection);

            // Fader update
            Color fadeColor = fader.color;
            fadeColor.a = 1 - factor;
            fader.color = fadeColor;

            GoToCurrentBanner();
        }

        /// <summary>
        /// Repeats the single-item check on every movement, then loads the current banner into the
        /// view's middle item only; the other item views are not filled here.
        /// </summary>
        private void GoToCurrentBanner()
        {
            SingleItemCheck();
            if (bannerList.Count <= 0)
            {
                return;
            }

            carouselView.currentMiddleItem.Initialize(bannerList[currentBannerIndex]);
            pageIndicator.CurrentPage = currentBannerIndex;
        }

        /// <summary>
        /// Wraps the incoming position into a valid banner index.
        /// </summary>
        private void NormalizeCurrentBannerIndex(int index, int movementDirection)
        {
            if (bannerList.Count <= 0)
            {
                return;
            }

            // In C#, % keeps the sign of the dividend, so negative positions need the correction
            // below: with 3 banners, -4 % 3 is -1, and adding 3 gives index 2.
            currentBannerIndex = index % bannerList.Count;

            if (currentBannerIndex < 0)
            {
                currentBannerIndex += bannerList.Count;
            }

            if (bannerList.Count < currentBannerIndex || currentBannerIndex < 0)
            {
                NormalizeCurrentBannerIndex(currentBannerIndex + movementDirection, movementDirection);
            }
        }

        /// <summary>
        /// "Scene" and "PinBoard" take the same path. Any other Type, and a null Type, is ignored.
        /// </summary>
        private void HandleBannerPressed(IBanner banner)
        {
            var type = banner.Type;
            if (type != null)
            {
                switch (type)
                {
                case "Scene":
                case "PinBoard":
                    GoToScene(banner);
                    break;
                case "LCD":
                    ApplyLCDAction(banner);
                    break;
                case "URL":
                    OpenURL(banner);
                    break;
                }
            }
        }

        /// <summary>
        /// Only "WorldMapScene" gets special handling. Any other Destination is pushed as a general
        /// scene, with the banner's SceneModel string as its arguments.
        /// </summary>
        private void GoToScene(IBanner banner)
        {
            string nam;
            string dam;

            var sceneName = banner.Destination;
            if (sceneName != null)
            {
                switch (sceneName)
                {
                case "WorldMapScene":
                    GoToWorldMapScene(banner);
                    return;
                }
            }

            nam = banner.Destination;
            dam = banner.SceneModel;
            GoToGeneralScene(nam, dam);
        }

        /// <summary>
        /// Only the "Invite" action is handled. It calls VisitWebPage with the FRIENDS type and no
        /// callbacks, then opens the invitation UI, which reports failures through
        /// OnInvitationError.
        /// </summary>
        private void ApplyLCDAction(IBanner banner)
        {
            var lcdAction = banner.Destination;
            if (lcdAction != null)
            {
                switch (lcdAction)
                {
                case "Invite":
                    _gamerService.VisitWebPage<BaseResponse>(
                        GamerConstants.PageVisitType.FRIENDS,
                        null,
                        null);
                    _lcdController.OpenInvitationUI(null, OnInvitationError);

                    break;
                }
            }
        }

        /// <summary>
        /// Converts the LCD error into an invite error through the error service and reports it
        /// with no follow-up action.
        /// </summary>
        private void OnInvitationError(LCDError error)
        {
            _errorController.ProcessError(_errorService.GetInviteError(error), null, ErrorConstants.ErrorAction.NONE);
        }

        /// <summary>
        /// A nonzero StageId on the gamer means a stage is in progress. Outside event regions the
        /// battle resumes directly; inside one, the player first confirms in a yes/no popup.
        /// Otherwise the world map opens on world 1 at difficulty 1, on the region map unless
        /// SceneModel names an unlocked region.
        /// </summary>
        private void GoToWorldMapScene(IBanner banner)
        {
            IGamer gamer = _gamerService.GetCurrentGamer();
            if (gamer.Stage.StageId != 0)
            {
                IStage stageModel = _stageService.GetStageModelById(gamer.Stage.StageId);
                bool eventRegionIs = _eventService.IsEventRegion(stageModel.RegionId);
                if (!eventRegionIs)
                {
                    ContinueBattle();
                }
                else
                {
                    string eventTitle = _localizationService.GetStringForKey("loc_in_battle_popup_title");
                    string continueBattleText = _localizationService.GetStringForKey("loc_in_event_battle");
                    // Accepting calls ContinueBattle; the cancel action is null, so cancelling
                    // only closes the popup.
                    PopupRequestModel popup = _popupRequestService.GetYesNoPopup(
                        "StandardPopup", 
                        eventTitle, 
                        continueBattleText, 
                        ContinueBattle, 
                        null, 
                        MessageType.Information, 
                        "loc_generic_accept", 
                        "loc_generic_cancel");
                    _popupService.Push(popup, LoadingType.TimeBasedSpinnerOverlay);
                }
            }
            else
            {
                _worldMapService.CurrentWorld = 1;
                _worldMapService.CurrentState = WorldMapState.RegionMap;
                _worldMapService.CurrentDifficulty = 1;
                // The first SceneModel argument is read as a region id. If that region is found in
                // CurrentRegions and is not LOCKED, the map opens on its stage map instead. An id
                // of 0, an unknown id or a locked region keeps the region map.
                if (banner.SceneModel.IsNullOrEmpty() == false)
                {
                    var scenemodelArgs = banner.SceneModel.StringToArgs();
                    if (scenemodelArgs.Length > 0)
                    {
                        var regionId = (long)scenemodelArgs[0];
                        if (regionId != 0)
                        {
                            var regionToSend = _worldMapService.CurrentRegions.FirstOrDefault(r => r.RegionId == regionId);
                            if (regionToSend != null && regionToSend.Status != StageConstants.ProgressStatusType.LOCKED)
                            {
                                _worldMapService.CurrentState = WorldMapState.StageMap;
                                // The as cast yields null when the found region is not a
                                // GamerRegion.
                                _worldMapService.CurrentRegion = regionToSend as GamerRegion;
                            }
                        }
                    }
                }
                _screenNavigationService.Push(
                    _sceneRequestService.BuildSceneRequestModel<WorldMapSceneRequestModel>("WorldMapScene"),
                    LoadingType.FullScreen,
					false,
					true);
            }
        }

        /// <summary>
        /// Pushes the battle bridge scene for a PvE battle with full-screen loading. It is public
        /// and is also the yes/no popup's accept callback.
        /// </summary>
        public void ContinueBattle()
        {
            _screenNavigationService.Push(
                _sceneRequestService.BuildSceneRequestModel<BattleSceneRequestModel>("BattleBridgeScene", BattleConstants.BattleType.PVE),
                LoadingType.FullScreen,
				false,
				true);
        }

        /// <summary>
        /// Builds the request from the raw scene name and model string as a Push request, shown
        /// behind black-screen loading.
        /// </summary>
        private void GoToGeneralScene(string sceneName, string sceneModel)
        {
			_screenNavigationService.Push(
				_sceneRequestService.BuildSceneRequestModelFromString<SceneRequestModel>(sceneName, SceneRequestType.Push, sceneModel), 
				LoadingType.BlackScreen,
				false,
				true);
        }

        /// <summary>
        /// For URL banners the address is taken from SceneModel, not from Destination.
        /// </summary>
        private void OpenURL(IBanner banner)
        {
            _urlService.OpenUrl(banner.SceneModel);
        }

        /// <summary>
        /// items is still null if the view never raised OnInitializeItems, and then there is
        /// nothing to detach.
        /// </summary>
        private void UnsuscribeToBannerPressed()
        {
            if (items != null)
            {
                var lastItem = items.Length;
                for (var i = 0; i < lastItem; i++)
                {
                    ClearDelegates(items[i]);
                }
            }
        }

        /// <summary>
        /// Any exception from removing the handler is caught and ignored, so the caller's loop goes
        /// on to the remaining items.
        /// </summary>
        private void ClearDelegates(BannerItemView item)
        {
            try
            {
                item.OnBannerPressed -= HandleBannerPressed;
            }
            catch(Exception)
            {
                return;
            }
        }
    }
}
