/*
 * Base class for navigable scene controllers. It reads header, back, menu, quest and footer
 * visibility flags from an optional scene model, enables the canvas, starts any PlayMusic
 * component and shows the view when the scene is initialized. Awake can hide the canvas first, so
 * a scene stays invisible until Initialize runs. Closing goes through the screen navigation
 * service's Pop, and the injected header, footer, scene-request and audio services are shared with
 * every derived scene.
 */
using System.Collections;
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.MainMenu;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Presentation.AudioModule;
using UnityEngine;
using BridaFen.Pulse.App.Controllers.Audio;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    /// <summary>
    /// T must be a BaseNavigationSceneModel so that Initialize can read the visibility flags from
    /// whatever model a derived scene uses.
    /// </summary>
    public class BaseNavigationSceneController<T> : BaseSceneController<T>, INavigationSceneController where T : BaseNavigationSceneModel
    {
        #region Exposed Properties

        [SerializeField]
        protected Canvas canvas;

        [SerializeField]
        private bool hideTillInitialized;

        #endregion


        #region Private Properties

        [HideInInspector]
        private bool _showHeader = true;

        [HideInInspector]
        private bool _showBackButton = true;

        [HideInInspector]
        private bool _showQuestButton = false;

        [HideInInspector]
        private bool _showMenuButton = false;

        [HideInInspector]
        private bool _showFooter = false;
        #endregion

        #region Injected members

        [Inject]
        protected ISceneRequestService _sceneRequestService;

        [Inject]
        protected IScreenNavigationService _screenNavigationService;

        [Inject]
        protected IHeaderController headerController;

        [Inject]
        protected IFooterController footerController;

        [Inject]
        protected GlobalAudioCacheModel globalAudioCacheModel;
        #endregion


        #region INavigable

        public virtual bool PushingToThisScene { get; set; }

        public virtual bool CachingThisScene { get; set; }

        public virtual bool showHeader { get { return _showHeader; } }

        public virtual bool showBackButton { get { return _showBackButton; } }

        public bool showMenuButton { get { return _showMenuButton; } }

        public bool showQuestButton { get { return _showQuestButton; } }

        public virtual bool showFooter { get { return _showFooter; } }

        /// <summary>
        /// Loading type used when this scene is popped; derived scenes override it (BattlePrep uses
        /// FullScreen).
        /// </summary>
        public virtual LoadingType PopLoadingType { get { return LoadingType.TimeBasedSpinnerOverlay; } }

        public virtual GameObject view
        {
            get
            {
                return this.gameObject;
            }
        }

        public virtual bool HandleBackButton(System.Action finishedProcessingBackButton)
        {
            // This should be overridden in the derived element, it is a simple close for most navigable scenes, so does nothing here.
            return false;
        }

        public virtual IEnumerator Load()
        {
            yield break;
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Write-only; a missing canvas reference is ignored, so scenes without a Canvas assigned
        /// can still use hideTillInitialized.
        /// </summary>
        protected virtual bool EnableCanvas
        {
            set
            {

                if (canvas == null) { return; }

                canvas.enabled = value;
            }
        }

        #endregion

        #region Lifecycle

        protected virtual void Awake()
        {
            if (hideTillInitialized)
            {
                EnableCanvas = false;
            }
        }

        /// <summary>
        /// Reload repeats the whole Initialize, so the flags are read again, music is replayed and
        /// the view is shown again.
        /// </summary>
        public override void Reload()
        {
            Initialize();
        }

        public override void Initialize()
        {
            // The model is optional (see ExpectData), so a null model leaves the flags at their
            // defaults.
            BaseNavigationSceneModel sceneModel = (BaseNavigationSceneModel)_modelData;
            if (sceneModel != null)
            {
                _showHeader = sceneModel.showHeader;
                _showBackButton = sceneModel.showBackButton;
                _showMenuButton = sceneModel.showMenuButton;
                _showQuestButton = sceneModel.showQuestButton;
                _showFooter = sceneModel.showFooter;
            }

            // Undoes the hide from Awake when hideTillInitialized is set.
            EnableCanvas = true;

            // Music is opt-in per scene by adding a PlayMusic component to the same GameObject.
            PlayMusic playMusic = GetComponent<PlayMusic>();
            if (playMusic != null)
            {
                playMusic.Play();
            }

            Show();

        }

        public virtual void Hide()
        {
            if (view == null) { return; }
            view.SetActive(false);
        }

        public virtual void Show()
        {
            if (view == null) { return; }
            view.SetActive(true);
        }

        public override void Deinitialize()
        {
            //Do nothing
        }

        public virtual void CleanResources()
        {
            //Do nothing
        }

        public override void Close()
        {
            // Ignores the close while the navigation service is still processing a request, so
            // repeated taps cannot queue a second pop.
            if (_screenNavigationService.IsProcessingRequest)
            {
                return;
            }
            _screenNavigationService.Pop(LoadingType.BlackScreen);
        }

        #endregion

        /// <summary>
        /// Optional is why Initialize must tolerate a null model.
        /// </summary>
        public override DataExpectations ExpectData
        {
            get
            {
                return DataExpectations.Optional;
            }
        }
    }

    /// <summary>
    /// Non-generic variant for scenes that need only the base model.
    /// </summary>
    public class BaseNavigationSceneController : BaseNavigationSceneController<BaseNavigationSceneModel>
    {
    }
}
