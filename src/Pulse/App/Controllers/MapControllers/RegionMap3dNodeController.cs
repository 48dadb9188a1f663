/*
 * Drives one region node on the world map. It loads the region's 3D prefab, pairs it with a
 * screen-space UI node when one exists, and paints both from the region's progress status. The
 * five-argument Init stores the world view, the region index and the completion callback. Then the
 * base Init runs and an injected coroutine runner drives InitRoutine. InitRoutine waits for the
 * asset load before it touches any view field, so the views and effects stay null until
 * finishedInitCallback fires at its end. Whether the world view supplies a UI node root decides if
 * lock, progress and difficulty appear on screen or only on the 3D node.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Common.ShaderEffects;
using BridaFen.Pulse.App.Controllers.Difficulty;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain;
using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RegionModule.Services;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Constants;
using BridaFen.Pulse.Presentation.Views.Common;
using BridaFen.Pulse.Presentation.Views.Maps;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.MapControllers
{
    public class RegionMap3dNodeController : MapNodeController<GamerRegion,RegionMap3dNodeController>
    {
        [Inject] private IRegionService _regionService;
        [Inject] private CoroutineFactory _routineRunner;
        [Inject] private IWorldMapService _worldMapService;

        private ZenjectPrefabProxy prefabProxy;
        private Camera            regionCamera;
        private WorldView	      worldView;
        private RegionMap3dNodeView	    view3d;
        private RegionMapUiNodeView	      viewUi;
        private DimColorEffect    dimEffect;
        /// <summary>
        /// Init replaces this instance, so each initialisation starts with a new difficulty text
        /// controller.
        /// </summary>
        private DifficultyNameTextController difficultyTextController = new DifficultyNameTextController();
        private ExtendedTextController	regionText;
        private Button                  regionButton;
        private FadeShaderEffect         highlightEffect;

        private Action<RegionMap3dNodeController> finishedInitCallback;
        /// <summary>
        /// Selects this region's entry in the UI node loader and builds its tutorial reference tag.
        /// </summary>
        private int regionIdx;

        public RegionMap3dNodeController()
        {
        }


        public Transform CameraZoomPos
        {
            get { return view3d.cameraZoomPos; }
        }


        public FadeShaderEffect HighlightEffect
        {
            get { return highlightEffect; }
        }
        
        /// <summary>
        /// Setting true dims the 3D node, turns on the lock state, tints decorImage with
        /// lockedColor and disables the button. Setting false undoes all of that except the decor
        /// tint. dimEffect is used before the null check, so it must be assigned before this setter
        /// runs.
        /// </summary>
        private bool IsLocked
        {
            set
            {
                dimEffect.EffectEnabled = value;
                if ( viewUi == null ) return;
                
                viewUi.lockState.On = value;
                if ( value )
                {
                    viewUi.decorImage.color = viewUi.lockedColor;
                }
                regionButton.interactable = !value;
            }
        }
        
        private bool IsInProgress
        {
            set 
            {
                if ( viewUi == null ) return;

                regionText.Text.color = !value ? Color.white : viewUi.inProgressTextColor;
            }
        }
        
        /// <summary>
        /// Does nothing until InitRoutine has created highlightEffect, so a value set earlier is
        /// dropped rather than applied later.
        /// </summary>
        public bool IsFurthestUnlockedRegion
        {
            set
            {
                if ( highlightEffect == null ) return;
                highlightEffect.gameObject.SetActive( value );
            }
        }
        
        //============================================================================================================//
        // Intialization
        [PostInject]
        private void Setup()
        {
            // Runs after injection, so the proxy exists before any Init starts loading through it.
            prefabProxy = gameObject.GetOrAddComponentWithZenject<ZenjectPrefabProxy>();
        }
        
        /// <summary>
        /// Use this overload rather than the two-argument Init alone, because InitRoutine reads the
        /// worldView, regionIdx and finishedInitCallback stored here.
        /// </summary>
        public void Init( WorldView worldView, int regionIdx, GamerRegion world, Action<RegionMap3dNodeController> callback, Action<RegionMap3dNodeController> finishedInitCallback )
        {
            difficultyTextController = new DifficultyNameTextController();
            this.regionCamera = worldView.regionCamera;
            this.worldView = worldView;
            this.regionIdx = regionIdx;
            
            this.finishedInitCallback = finishedInitCallback;
            Init( world, callback );
        }
        
        public override void Init( GamerRegion world, Action<RegionMap3dNodeController> callback )
        {
            base.Init( world, callback );
            // The load continues over later frames, so callers must wait for finishedInitCallback
            // rather than use the views right after this returns.
            _routineRunner.StartCoroutine( InitRoutine( world, callback ) );
        }

        
        private IEnumerator InitRoutine( GamerRegion region, Action<RegionMap3dNodeController> callback )
        {
            // Bundle and asset names are both looked up by region id. The yield keeps everything
            // below from running until the proxy reports the load complete.
            prefabProxy.ChangeAsset( _worldMapService.GetRegionNodeBundleName( region.RegionId ), _worldMapService.GetRegionNodeAssetName( region.RegionId ), string.Empty );
            yield return _routineRunner.StartCoroutine( prefabProxy.WaitForLoad() );
            
            GameObject loadedRegion	= prefabProxy.GetCurrentObject();
            
            view3d						    = loadedRegion.GetComponent<RegionMap3dNodeView>();
            dimEffect						= view3d.dimEffect;
            
            // Without a UI root, viewUi, regionText and regionButton stay null, and the state
            // setters and ConfigureProgress then only affect the 3D side.
            if ( worldView.regionUiNodeRoot != null )
            {
                NodeLoader uiNodeLoader = worldView.regionUiNodeRoot.GetComponent<NodeLoader>();
                viewUi						= uiNodeLoader.GetNode( regionIdx ).GetComponentInChildren<RegionMapUiNodeView>();
                
                // Gives the clamp on the UI node's parent the world view canvas, the region camera
                // and the 3D view's uiNode as its anchor.
                ScreenSpaceWorldPositionClamp screenSpaceLock = viewUi.transform.parent.gameObject.GetOrAddComponentWithZenject<ScreenSpaceWorldPositionClamp>();
                screenSpaceLock.ReferenceCanvas = worldView.Canvas;
                screenSpaceLock.ReferenceCamera = regionCamera;
                screenSpaceLock.AnchorTransform = view3d.uiNode;

                regionText						= viewUi.regionNameText.gameObject.GetOrAddComponentWithZenject<ExtendedTextController>();
                regionText.LocalizationKey		= this._world.Region.NameLK;

                regionButton					= viewUi.regionButton;
                regionButton.onClick.AddListenerOnce( OnClick );

                ReferenceTag refTag			    = regionButton.gameObject.GetOrAddComponent<ReferenceTag>();
                // The tag key comes from the region index, so the node at index 2 is tagged with
                // RegionNode(2).
                refTag.Tag					    = TutorialConstants.ReferenceKeys.RegionNode( regionIdx );
            }

            // Runs after dimEffect and the UI fields are set, because IsLocked and
            // ConfigureProgress read them.
            ChangeState( region.Status );

            highlightEffect				= view3d.highlightOverlay.GetOrAddComponentWithZenject<FadeShaderEffect>();

            view3d.Show();

            if ( viewUi != null )
            {
                viewUi.Show();
            }

            // Reports completion only after both views have been shown.
            if ( finishedInitCallback != null ) finishedInitCallback(this);
        }


        /// <summary>
        /// LOCKED is the only listed case that skips ConfigureProgress. Any status not listed here,
        /// such as STARTED, changes nothing.
        /// </summary>
        private void ChangeState( StageConstants.ProgressStatusType state )
        {
            switch ( state )
            {
                case StageConstants.ProgressStatusType.LOCKED:

                    IsLocked = true;
                    IsInProgress = false;
                    break;

                case StageConstants.ProgressStatusType.UNLOCKED:

                    IsLocked = false;
                    IsInProgress = false;
                    ConfigureProgress();
                    break;

                case StageConstants.ProgressStatusType.IN_PROGRESS:

                    IsLocked = false;
                    IsInProgress = true;
                    ConfigureProgress();
                    break;

                case StageConstants.ProgressStatusType.CLEARED:

                    IsLocked = false;
                    IsInProgress = false;
                    ConfigureProgress();
                    break;
            }
        }

        /// <summary>
        /// The furthest difficulty reached in this region selects both the completion percentage
        /// and the colour. difficultyColors is indexed by Id - 1, so Id 1 takes element 0 and Id 3
        /// takes element 2. Ids must therefore start at 1 and stay within the array length.
        /// </summary>
        private void ConfigureProgress()
        {
            if ( viewUi == null ) return;

            difficultyTextController.View	    = viewUi.difficultyText;

            IDifficulty difficulty				= _regionService.GetFurthestDifficulty( this.World.RegionId );
            difficultyTextController.difficulty = difficulty;

            viewUi.progressBarController.SetProgress( _regionService.GetRegionCompletionPercentage( this.World, difficulty.Id ), null );
            Color difColor                      = viewUi.difficultyColors[difficulty.Id-1];
            difficultyTextController.View.color = difColor;
            viewUi.progressBarController.Color  = difColor;
        }
    }
}
