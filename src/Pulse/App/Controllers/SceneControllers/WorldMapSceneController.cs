/*
 * Runs the world map scene, which shows one of three states kept in the world map service's
 * CurrentState: the region map, a region's stage map, or a stage's details. Load gathers child
 * views, corrects the state for tutorials and sets up any active event reward. It then loads the
 * world prefab, the region nodes and finally the current state, in that order. Node init callbacks
 * record which region or stage node the camera should snap to, and the Enable setters switch the
 * matching views together with the shared static canvas. Selecting a node writes the new state and
 * zooms in; the back button writes the state one level up and zooms out.
 */
using System.Collections;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.MapControllers;
using BridaFen.Pulse.App.Controllers.StageMapControllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RegionModule.Services;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.Pulse.Presentation.Views.Common;
using BridaFen.Pulse.Presentation.Views.EventRewardModule;
using BridaFen.Pulse.Presentation.Views.Maps;
using BridaFen.Pulse.Presentation.Views.WorldMap;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.App.Controllers.Localizaton;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class WorldMapSceneController : BaseNavigationSceneController<WorldMapSceneModel>
    {
        [Inject]
        private IWorldMapService _worldMapService;
        [Inject]
        private IRegionService _regionService;
        [Inject]
        private IStageService _stageService;
        [Inject]
        private IEventService _eventService;
        [Inject]
        private IFooterController _footerController;
        [Inject]
        ITutorialBattlePhaseDispatchService _tutorialBattlePhaseDispatchService;
        [Inject]
        private ITutorialService _tutorialService;

        [SerializeField]
        private ZenjectPrefabProxy _worldProxy;

        [SerializeField]
        private WorldView worldView;

        [SerializeField]
        private Canvas staticCanvas;
        [SerializeField]
        private LocalizationController regionNameText;
        [SerializeField]
        private DifficultySwitchHeaderController difficultySwitchHeaderController;

        [SerializeField]
        private EventRewardBadgeView eventRewardView;
        [SerializeField]
        private GameObject regionBanner;

        /// <summary>
        /// Taken from the loaded world prefab in LoadWorld; it may be absent, so every use checks
        /// for null.
        /// </summary>
        private CameraDrag cameraDrag;
        /// <summary>
        /// Added to the world's region camera through Zenject in LoadWorld; it performs every snap
        /// and zoom between the three states.
        /// </summary>
        private WorldMapCameraController cameraController;
        /// <summary>
        /// Created on the loaded world in LoadRegions; it builds the region nodes and reports them
        /// through HandleRegionNodeInit and HandleRegionNodeSelected.
        /// </summary>
        private RegionMap3dController regionMapController;
        /// <summary>
        /// First found among this scene's children in Load, then replaced in LoadWorld by the
        /// world's custom stage map view when it has one.
        /// </summary>
        private StageMapView stageMapView;
        private StageDetailsView stageDetailsView;

        /// <summary>
        /// Region node the camera should settle on as a stage map once all regions are initialized.
        /// HandleRegionNodeInit sets it; SnapToStageMap consumes and clears it.
        /// </summary>
        private RegionMap3dNodeController snapToRegionStageMapNode;
        /// <summary>
        /// Stage id from RetrieveFurthestStageId; HandleStageNodeInit compares each stage node
        /// against it to pick the snap target in a custom stage map.
        /// </summary>
        private long furthestUnlockedStageId;
        /// <summary>
        /// Copied from the world map service's noRegionMap in Load. When true, the static canvas
        /// shows the region banner instead of the difficulty switch.
        /// </summary>
        private bool isSpecialCampaign;
        /// <summary>
        /// True while an event reward badge is set up for the current world. LoadActiveEvent sets
        /// it and OnEventRewardFinish clears it; the world UI and stage map setters use it to
        /// decide whether the badge shows.
        /// </summary>
        private bool isEventRewardActive;

        /// <summary>
        /// store the stage node (map if Special Campaign is valid) that we need to snap too.
        /// </summary>
        private StageMapNodeController snapToStageNodeInStageMap;

        /// <summary>
        /// Sets the three static-canvas parts together and enables the canvas only when at least
        /// one is shown. For a special campaign stage map, the call (false, true, reward) hides the
        /// difficulty switch, shows the banner and keeps the canvas on. Without a static canvas,
        /// nothing at all changes.
        /// </summary>
        private void ConfigureStaticCanvas(bool enableDifficultySwitch, bool enableRegionBanner, bool enableEventRewards)
        {
            if (staticCanvas == null)
            {
                return;
            }

            if (enableDifficultySwitch)
            {
                difficultySwitchHeaderController.Show();
            }
            else
            {
                difficultySwitchHeaderController.Hide();
            }

            regionBanner.SetActive(enableRegionBanner);
            eventRewardView.gameObject.SetActive(enableEventRewards);
            staticCanvas.enabled = enableDifficultySwitch || enableRegionBanner || enableEventRewards;
        }

        /// <summary>
        /// Setting true shows the world view and leaves only the event reward badge, if active, on
        /// the static canvas. Setting false hides the world view and leaves the static canvas as it
        /// was. It does nothing while worldView is null.
        /// </summary>
        private bool EnableWorldUI
        {
            set
            {
                if (worldView == null)
                {
                    return;
                }

                if (value)
                {
                    worldView.Show();
                    ConfigureStaticCanvas(false, false, isEventRewardActive);

                }
                else
                {
                    worldView.Hide();
                }
            }
        }

        /// <summary>
        /// The whole setter is skipped while no stage map view is known, so the header stretch and
        /// the service flag are then left untouched too.
        /// </summary>
        private bool EnableStageMap
        {
            set
            {
                if (stageMapView == null)
                {
                    return;
                }

                // Both the header's stretch state and the service's transitionedToStageMap flag
                // follow the value, also when hiding.
                difficultySwitchHeaderController.StretchState = value;
                _worldMapService.transitionedToStageMap = value;

                if (value)
                {
                    stageMapView.Show();
                    // Regular regions get the difficulty switch and special campaigns the region
                    // banner; the event badge shows whenever a reward is active.
                    ConfigureStaticCanvas(!isSpecialCampaign, isSpecialCampaign, isEventRewardActive);
                }
                else
                {
                    stageMapView.Hide();
                }
            }
        }

        private bool EnableStageDetails
        {
            set
            {
                if (stageDetailsView == null)
                {
                    return;
                }

                // The header stretches opposite to the details view, and the footer is hidden
                // while details are shown. The event badge is always hidden in details.
                difficultySwitchHeaderController.StretchState = !value;

                if (value)
                {
                    stageDetailsView.Show();
                    ConfigureStaticCanvas(!isSpecialCampaign, isSpecialCampaign, false);
                }
                else
                {
                    stageDetailsView.Hide();
                }
                _footerController.Display = !value;
            }
        }

        /// <summary>
        /// Loads in a fixed order: child views are found, every view is hidden, the starting state
        /// is corrected for tutorials, and the header and event badge are set up. Then world,
        /// regions and current state load one after another. LoadRegions needs the world view and
        /// camera controller from LoadWorld, and LoadIntoCurrentState needs the stage map view that
        /// LoadWorld may swap. The LOADING_WORLD_MAP tutorial phase spans the whole load.
        /// </summary>
        public override IEnumerator Load()
        {
            _tutorialBattlePhaseDispatchService.EnterPhase(TutorialBattlePhase.LOADING_WORLD_MAP);

            // for Special Campaigns we need to fetch the StageMapView script from the SpecialWorld prefab      
            // here we store the search for the script ( stored in several ways depending on context ).
            stageMapView = base.gameObject.SafeGetComponentInChildren<StageMapView>();
            // Either lookup may find nothing; the Enable setters then return early without effect.
            stageDetailsView = base.gameObject.SafeGetComponentInChildren<StageDetailsView>();

            // We check to see if we are about to display a Special Campaign or Region.
            isSpecialCampaign = _worldMapService.noRegionMap;

            // All three views start hidden, and LoadIntoCurrentState later shows the one the state
            // asks for.
            EnableStageMap = false;
            EnableStageDetails = false;
            EnableWorldUI = false;

            // During a tutorial, a stage map or details state with no current stage is reset to
            // the region map, so loading starts from the region map instead.
            if (_worldMapService.CurrentStage == null)
            {
                if (_worldMapService.CurrentState == WorldMapState.StageMap
                    || _worldMapService.CurrentState == WorldMapState.StageDetails)
                {
                    if (_tutorialService.IsRunningTutorial)
                    {
                        _worldMapService.CurrentState = WorldMapState.RegionMap;
                    }
                }
            }

            // During a tutorial, the region map is also forced whenever the navigation stack holds
            // no WorldScene, whatever the saved state.
            if (_tutorialService.IsRunningTutorial && !_screenNavigationService.IsSceneInStack("WorldScene"))
            {
                _worldMapService.CurrentState = WorldMapState.RegionMap;
            }

            difficultySwitchHeaderController.Init();

            // The event reward is looked up by the service's current world, before the world
            // prefab itself is loaded.
            this.LoadActiveEvent();

            yield return StartCoroutine(LoadWorld());
            yield return StartCoroutine(LoadRegions());
            yield return StartCoroutine(LoadIntoCurrentState());

            AudioTrigger.HomeMusic.PlayMusic();

            _tutorialBattlePhaseDispatchService.ExitPhase(TutorialBattlePhase.LOADING_WORLD_MAP);
        }

        private void LoadActiveEvent()
        {
            
            // The badge is reset first, so a world without an active reward ends with it hidden.
            // OnEventRewardFinish is handed to the badge so the badge can clear itself when the
            // reward finishes.
            this.isEventRewardActive = false;
            this.eventRewardView.gameObject.SetActive(false);

            var eventReward = _eventService.GetActiveEventRewardByWorldId(_worldMapService.CurrentWorld);
            if (eventReward != null)
            {  
                this.eventRewardView.gameObject.SetActive(true);
                this.eventRewardView.Setup(eventReward, this.OnEventRewardFinish);
                this.isEventRewardActive = true;
            }
            else
            {
                this.isEventRewardActive = false;
                this.eventRewardView.gameObject.SetActive(false);

            }
        }

        /// <summary>
        /// Called back by the badge view; it resets and hides the badge and clears the flag, so
        /// later Enable setters keep it hidden.
        /// </summary>
        private void OnEventRewardFinish(EventRewardBadgeView eventRewardBadgeView)
        {
            this.eventRewardView.Reset();
            this.isEventRewardActive = false;
            this.eventRewardView.gameObject.SetActive(false);
        }


        private IEnumerator LoadWorld()
        {

            // Points the proxy at the current world's bundle and asset, and waits for the load to
            // finish before any component is read from it.
            _worldProxy.ChangeAsset(_worldMapService.CurrentWorldBundleName, _worldMapService.CurrentWorldAssetName);
            yield return StartCoroutine(_worldProxy.WaitForLoad());

            GameObject loadedWorld = _worldProxy.GetCurrentObject();
            // From here on, worldView is the loaded world's view rather than the serialized one.
            this.worldView = loadedWorld.GetComponent<WorldView>();

            this.cameraDrag = this.worldView.gameObject.GetComponent<CameraDrag>();

            // The camera controller lives on the world's region camera and is added with Zenject
            // injection if absent.
            this.cameraController = this.worldView.regionCamera.gameObject.GetOrAddComponentWithZenject<WorldMapCameraController>();

            // for Special Campaigns we need to swap the prefab StageMapView with the custom special campaign one (true Special Campaign world)
            if (this.worldView.customStagMapView != null)
            {
                // Setting EnableStageMap to false after the swap makes the custom view start
                // hidden as well.
                this.stageMapView = this.worldView.customStagMapView;
                this.EnableStageMap = false;
            }

            // Requires stageMapView and stageDetailsView to have been found, either by Load or by
            // the swap above. Each canvas then renders through the loaded world's region camera.
            this.stageMapView.Canvas.worldCamera = this.worldView.regionCamera;
            this.stageDetailsView.Canvas.worldCamera = this.worldView.regionCamera;
            this.staticCanvas.worldCamera = this.worldView.regionCamera;

            // World UI is hidden for any state other than the region map; for the region map,
            // LoadIntoCurrentState shows it later.
            if (_worldMapService.CurrentState != WorldMapState.RegionMap)
            {
                this.EnableWorldUI = false;
            } 
        }

        private IEnumerator LoadRegions()
        {
            // InitStructure and InitRefs prepare the controller before Init builds the nodes.
            // Clearing the snap node ensures only nodes reported during this Init can set it.
            this.regionMapController = this.worldView.gameObject.GetOrAddComponentWithZenject<RegionMap3dController>();
            this.regionMapController.InitStructure();
            this.regionMapController.InitRefs(this.worldView);
            this.snapToRegionStageMapNode = null;

            // Each node goes to HandleRegionNodeInit as it is built, and a selected node goes to
            // HandleRegionNodeSelected. Locked nodes get no callback.
            yield return StartCoroutine(this.regionMapController.Init(_worldMapService.CurrentRegions,
            nodeInitializedCallback: HandleRegionNodeInit,
            successCallback: HandleRegionNodeSelected,
            lockedCallback: null));

            // Runs only after every region node is initialized, so it uses the last node that
            // HandleRegionNodeInit recorded.
            this.SnapToStageMap();
        }

        private void SnapToStageMap()
        {
            // Nothing is recorded in the region map state, or when no region node matched.
            if (this.snapToRegionStageMapNode == null)
            {
                return;
            }

            // The header and region name follow the recorded region before the camera snaps to its
            // stage map. Clearing the field keeps a later call from snapping again.
            this.difficultySwitchHeaderController.Region = this.snapToRegionStageMapNode.World.Region;
            this.regionNameText.LocalizeText(this.snapToRegionStageMapNode.World.Region.NameLK);
            this.cameraController.SnapToStageMap(this.snapToRegionStageMapNode);
            this.snapToRegionStageMapNode = null;
        }

        private void RetrieveFurthestStageId()
        {
            // A current stage takes precedence. Otherwise the stage service picks the furthest
            // unlocked stage of the current region at the current difficulty, which requires
            // CurrentRegion to be set.
            if (_worldMapService.CurrentStage != null)
            {
                this.furthestUnlockedStageId = _worldMapService.CurrentStage.StageId;
            }
            else
            {
                this.furthestUnlockedStageId = _stageService.FurthestUnlockedStage(_worldMapService.CurrentRegion.RegionId, _worldMapService.CurrentDifficulty).StageId;
            }
        }

        private IEnumerator LoadIntoCurrentState()
        {
            // Cleared before LoadStageMap, so only stage nodes reported during this load, through
            // HandleStageNodeInit, can set the snap target.
            this.snapToStageNodeInStageMap = null;

            switch (_worldMapService.CurrentState)
            {
                // Region map: only the world UI is shown. The camera was already snapped to the
                // furthest unlocked region during region node init.
                case WorldMapState.RegionMap:
                    this.EnableStageMap = false;
                    this.EnableStageDetails = false;
                    this.EnableWorldUI = true;
                    break;

                case WorldMapState.StageMap:
                    this.EnableWorldUI = false;
                    this.EnableStageDetails = false;

                    // The furthest stage id must be known before LoadStageMap, since
                    // HandleStageNodeInit compares nodes against it while they load.
                    this.RetrieveFurthestStageId();
                    yield return StartCoroutine(this.stageMapView.LoadStageMap(onStageNodeInit: HandleStageNodeInit, onStageSelected: HandleStageNodeSelected));

                    // Only set for a world with a custom stage map view whose furthest unlocked
                    // stage node was found; otherwise the camera stays where SnapToStageMap put
                    // it.
                    if (this.snapToStageNodeInStageMap != null)
                    {
                        this.cameraController.SnapToStageInStageMap(this.stageMapView.Canvas, this.cameraDrag, this.snapToStageNodeInStageMap);
                    }

                    this.EnableStageMap = true;
                    break;

                // Details are shown on top of a loaded stage map: HandleStageNodeInit snaps the
                // camera to the current stage's node during the load, then the details view is
                // initialized and shown. Any other state leaves all three views hidden.
                case WorldMapState.StageDetails:
                    this.EnableWorldUI = false;
                    this.EnableStageMap = false;

                    this.RetrieveFurthestStageId();
                    yield return StartCoroutine(this.stageMapView.LoadStageMap(onStageNodeInit: HandleStageNodeInit, onStageSelected: HandleStageNodeSelected));

                    if (this.snapToStageNodeInStageMap != null)
                    {
                        this.cameraController.SnapToStageInStageMap(this.stageMapView.Canvas, this.cameraDrag, this.snapToStageNodeInStageMap);
                    }

                    this.InitStageDetails();
                    this.EnableStageDetails = true;
                    break;
            }
        }

        private void HandleRegionNodeSelected(RegionMap3dNodeController regionNodeSelected)
        {
            this.GoToStageMap(regionNodeSelected, true);
        }

        private void HandleStageNodeSelected(StageMapNodeController stageNodeSelected)
        {
            this.GoToStageDetails(stageNodeSelected, true);
        }

        /// <summary>
        /// Returning true tells the caller the press was handled here, and
        /// finishedProcessingBackButton runs when the zoom-out ends. A special campaign stage map
        /// has no region map to zoom out to, so it falls through to the base handling, like the
        /// region map.
        /// </summary>
        public override bool HandleBackButton(System.Action finishedProcessingBackButton)
        {
            switch (_worldMapService.CurrentState)
            {
                case WorldMapState.StageMap:
                    if (_worldMapService.noRegionMap)
                    {
                        return base.HandleBackButton(finishedProcessingBackButton);
                    }

                    this.ZoomOutFromRegion(finishedProcessingBackButton);
                    return true;

                case WorldMapState.StageDetails:
                    this.ZoomOutFromStageDetails(finishedProcessingBackButton);
                    return true;

                default:
                    return base.HandleBackButton(finishedProcessingBackButton);
            }
        }

        private void GoToStageMap(RegionMap3dNodeController regionController, bool animate = true)
        {
            // NOTE: WorldMapService's CurrentState determines how WorldMapSceneController loads into the current state.
            _worldMapService.CurrentState = WorldMapState.StageMap;
            // The new region and its saved or furthest difficulty are written before the stage map
            // loads, since RetrieveFurthestStageId reads both.
            _worldMapService.CurrentRegion = regionController.World;
            _worldMapService.CurrentDifficulty = _worldMapService.GetSavedOrFurthestDifficulty(regionController.World.RegionId);

            // All three views stay hidden during the transition; InitStageMap shows the stage map
            // once it has loaded.
            this.EnableWorldUI = false;
            this.EnableStageMap = false;
            this.EnableStageDetails = false;

            this.difficultySwitchHeaderController.Region = regionController.World.Region;
            this.regionNameText.LocalizeText(regionController.World.Region.NameLK);

            // When animated, the drag is stopped before the zoom, and InitStageMap runs as the
            // zoom's completion callback. Otherwise the camera snaps and the stage map starts
            // loading at once.
            if (animate)
            {
                if (this.cameraDrag != null)
                {
                    this.cameraDrag.Stop();
                }
                this.cameraController.ZoomToStageMap(this.worldView, regionController, this.InitStageMap);
            }
            else
            {
                this.cameraController.SnapToStageMap(regionController);
                this.InitStageMap();
            }
        }

        private void GoToStageDetails(StageMapNodeController stageController, bool animate = true)
        {
            // NOTE: WorldMapService's CurrentState determines how WorldMapSceneController loads into the current state.
            _worldMapService.CurrentState = WorldMapState.StageDetails;
            // CurrentStage is set before InitStageDetails, which reads it.
            _worldMapService.CurrentStage = stageController.World;

            this.EnableWorldUI = false;
            this.EnableStageMap = false;
            this.EnableStageDetails = false;

            // for a Special Campaign that can split across magic and physical Regions we don't want to set the whole canvas ScreenSpaceCamera - fallback on the events title.
            if (this.stageMapView.Canvas.worldCamera.orthographic && _worldMapService.noRegionMap)
            {
                this.stageMapView.Canvas.renderMode = RenderMode.WorldSpace;
            }

            if (animate)
            {
                if (this.cameraDrag != null)
                {
                    this.cameraDrag.Stop();
                }
                // The header stops stretching as the zoom starts; InitStageDetails runs when the
                // zoom completes.
                this.difficultySwitchHeaderController.StretchState = false;
                this.cameraController.ZoomToStageDetails(this.stageMapView.Canvas, stageController, this.InitStageDetails);
            }
            else
            {
                this.cameraController.SnapToStageDetails(this.stageMapView.Canvas, stageController);
                this.InitStageDetails();
            }
        }

        private void ZoomOutFromRegion(System.Action onFinished)
        {
            // The stage map disappears right away. The world UI returns only after the camera has
            // zoomed out, preceded by a reset of the drag position and followed by the caller's
            // callback.
            this.stageMapView.Hide();
            // NOTE: WorldMapService's CurrentState determines how WorldMapSceneController loads into the current state.
            _worldMapService.CurrentState = WorldMapState.RegionMap;

            this.cameraController.ZoomOutFromStageMap(this.worldView, () =>
            {
                if (this.cameraDrag != null)
                {
                    this.cameraDrag.ResetPosition();
                }

                this.EnableWorldUI = true;

                if (onFinished != null)
                {
                    onFinished();
                }
            });
        }

        private void ZoomOutFromStageDetails(System.Action onFinished)
        {
            // Details are hidden at once, and EnableStageDetails re-stretches the header and
            // restores the footer. The stage map is shown again only after the zoom-out completes.
            this.stageDetailsView.Hide();
            // NOTE: WorldMapService's CurrentState determines how WorldMapSceneController loads into the current state.
            _worldMapService.CurrentState = WorldMapState.StageMap;

            this.EnableStageDetails = false;

            this.cameraController.ZoomOutFromStageDetails(() =>
            {
                if (this.cameraDrag != null)
                {
                    this.cameraDrag.ResetPosition();
                }

                this.EnableStageMap = true;

                if (onFinished != null)
                {
                    onFinished();
                }
            });
        }

        private void HandleRegionNodeInit(RegionMap3dNodeController regionNode)
        {
            // Called once per region node while regions load; the node is marked when it is the
            // furthest unlocked region.
            var isFurthestUnlockedRegion = _worldMapService.IsCurrentFurthestUnlockedRegion(regionNode.World.RegionId);
            regionNode.IsFurthestUnlockedRegion = isFurthestUnlockedRegion;

            // NOTE: In case of WorldMapState.RegionMap, find and snap to the farthest unlocked region node, if it exists.
            if (_worldMapService.CurrentState == WorldMapState.RegionMap)
            {
                if (isFurthestUnlockedRegion)
                {
                    // In the region map state, the camera snaps to the furthest unlocked region
                    // node.
                    this.cameraController.SnapToRegion(this.cameraDrag, regionNode);
                }
            }
            else if ((_worldMapService.CurrentState == WorldMapState.StageMap && _worldMapService.noRegionMap) || _worldMapService.CurrentRegion.RegionId == regionNode.World.RegionId)
            {
                // Necessary to hide the Region's highlight effect on initial load. Otherwise causes flash when clicking back button
                // from stage details and Region zooms is again.
                if (regionNode.HighlightEffect.isActiveAndEnabled)
                {
                    regionNode.HighlightEffect.FadeIntensity = 0;
                }

                // Outside the region map, a node qualifies when it belongs to the current region,
                // or unconditionally in a special campaign stage map. Each qualifying node
                // overwrites the field, so the last one reported is the one SnapToStageMap uses.
                // When the special campaign case does not hold, CurrentRegion must be set, because
                // it is read in the check.
                this.cameraController.SnapToRegion(this.cameraDrag, regionNode);
                this.snapToRegionStageMapNode = regionNode;

                // NOTE: CameraController hasn't loaded stage map onto the currently active region, yet
                // so right now this field is null - will populate in cameraController.SnapToStageMap( regionMapController ) on callback
            }
        }

        private void HandleStageNodeInit(StageMapNodeController stageNode)
        {
            // Records the snap target only in the stage map state of a world with a custom stage
            // map view, and only for the node whose stage id equals furthestUnlockedStageId.
            if (_worldMapService.CurrentState == WorldMapState.StageMap && this.worldView.customStagMapView != null && stageNode.World.StageId == this.furthestUnlockedStageId)
            {
                this.snapToStageNodeInStageMap = stageNode;
            }

            // The details snap applies only in the details state, where CurrentStage must be set.
            // It moves the camera to the current stage's node as soon as that node is built.
            if (_worldMapService.CurrentState != WorldMapState.StageDetails)
            {
                return;
            }

            if (_worldMapService.CurrentStage.StageId == stageNode.World.StageId)
            {
                this.cameraController.SnapToStageDetails(this.stageMapView.Canvas, stageNode);
            }
        }

        private void InitStageMap()
        {
            // The id is computed before the coroutine starts LoadStageMap, because
            // HandleStageNodeInit reads it for each node.
            this.RetrieveFurthestStageId();

            StartCoroutine(this.InitStageMapCoroutine());
        }

        private IEnumerator InitStageMapCoroutine()
        {
            // The LOADING_STAGE_MAP tutorial phase covers both loading and showing the stage map.
            _tutorialBattlePhaseDispatchService.EnterPhase(TutorialBattlePhase.LOADING_STAGE_MAP);
            yield return StartCoroutine(this.stageMapView.LoadStageMap(onStageNodeInit: this.HandleStageNodeInit, onStageSelected: this.HandleStageNodeSelected));
            this.EnableStageMap = true;
            _tutorialBattlePhaseDispatchService.ExitPhase(TutorialBattlePhase.LOADING_STAGE_MAP);
        }

        private void InitStageDetails()
        {
            // The details view is always filled from CurrentStage but shown only if CurrentState
            // still says StageDetails when this runs. For example, a completion that arrives after
            // the back button has set StageMap leaves it hidden.
            this.stageDetailsView.Init(_worldMapService.CurrentStage);

            this.EnableStageDetails = _worldMapService.CurrentState == WorldMapState.StageDetails;
        }

    }
}
