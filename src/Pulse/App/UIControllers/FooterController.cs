/*
 * Shows or hides a footer of scene buttons and keeps its radio selection in step with scene
 * navigation. After injection it subscribes to scene load and reload events, hides the footer, and
 * attaches handlers to the push-scene buttons under the radio group. On each load or reload, a
 * navigation scene controller decides whether the footer is visible and which matching button
 * becomes active; any other controller hides the footer. Pressing an inactive button plays the
 * sound and then either reloads the current scene or pops back to that scene if it is on the
 * stack.
 */
using BridaFen.MVP.Scenes;
using BridaFen.MVP.Scenes.Base;

using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Common.SceneButtons;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.Services;

using BridaFen.Pulse.Domain.AudioModule;

using UnityEngine;
using Zenject;
using BridaFen.Common.Singleton;
namespace BridaFen.Pulse.App.UIControllers
{
    public class FooterController : MonoBehaviour, IFooterController
    {
        [SerializeField] private RectTransform content = null;
        [SerializeField] private RadioButtons radioButtons = null;
        [SerializeField] private AudioTrigger buttonSfx = AudioTrigger.NONE;

        /// <summary>
        /// Used for both subscribing in Init and unsubscribing in OnDestroy, so the two handler
        /// registrations stay paired.
        /// </summary>
        [Inject] private IScreenNavigationService _screenNavigationService;
        
        /// <summary>
        /// Without this guard, repeated calls would attach every handler again, and each press
        /// would then play the sound and change the selection more than once.
        /// </summary>
        private bool listeningForButtons = false;

        #region Properties
        public bool Display
        {
            set
            {
                content.gameObject.SetActive(value);
            }
        }

        /// <summary>
        /// Queried fresh on every access, so each use walks the radio group's hierarchy and sees
        /// whatever buttons exist at that moment.
        /// </summary>
        private BasePushSceneButton[] sceneButtons
        {
            get
            {
                return radioButtons.gameObject.GetComponentsInChildren<BasePushSceneButton>();
            }
        }
        #endregion

        #region Lifetime
        /// <summary>
        /// Runs after injection, so the navigation service is set before the subscriptions are
        /// made.
        /// </summary>
        [PostInject]
        private void Init()
        {
            _screenNavigationService.SubscribeOnSceneEvent(SceneOperation.Load, PushReloadHandler);
            _screenNavigationService.SubscribeOnSceneEvent(SceneOperation.Reload, PushReloadHandler);
            this.Display = false;
            this.ListenForFooterButtons();
        }

        private void OnDestroy()
        {
            _screenNavigationService.UnsubscribeOnSceneEvent(SceneOperation.Load, PushReloadHandler);
            _screenNavigationService.UnsubscribeOnSceneEvent(SceneOperation.Reload, PushReloadHandler);
        }

        /// <summary>
        /// Only buttons present under the radio group at this call get handlers; buttons added
        /// later are not hooked.
        /// </summary>
        private void ListenForFooterButtons()
        {
            if (this.listeningForButtons)
                return;
            
            foreach (BasePushSceneButton pushButton in this.sceneButtons)
            {
                pushButton.OnPushSceneButtonPressed += OnFooterButtonPressed;
                pushButton.OnPushSceneButtonInactivePressed += OnFooterButtonInactivePressed;
            }

            this.listeningForButtons = true;
        }
        #endregion

        private void OnFooterButtonPressed(BasePushSceneButton pushSceneButton)
        {
            if (this.buttonSfx != AudioTrigger.NONE)
            {
                this.buttonSfx.PlaySfx();
            }

            // Selects the pressed button in the radio group so it shows as the active one.
            this.radioButtons.activeButton = pushSceneButton.Button;
        }
        
        private void OnFooterButtonInactivePressed(BasePushSceneButton pushSceneButton)
        {
            if (this.buttonSfx != AudioTrigger.NONE)
            {
                this.buttonSfx.PlaySfx();
            }
            
            // If the pressed scene is the current one, it is reloaded; if it is deeper in the
            // stack, the stack pops back to it with a full-screen load; otherwise nothing happens
            // beyond the sound.
            if (pushSceneButton.SceneName == _screenNavigationService.CurrentScene)
            {
                SceneSystemController.instance.Reload();
            }
            else if (_screenNavigationService.IsSceneInStack(pushSceneButton.SceneName))
            {
                _screenNavigationService.PopUntil(pushSceneButton.SceneName, LoadingType.FullScreen);
            }
        }

        #region Message Handler
        private void PushReloadHandler(ISceneController controller)
        {
            if (controller == null)
            {
                return;
            }

            INavigationSceneController navigationController = controller as INavigationSceneController;
            if (navigationController != null)
            {
                this.Display = navigationController.showFooter;
                // Because of the break, the first matching button wins; if no button matches, the
                // previously active button stays selected.
                foreach (BasePushSceneButton pushButton in this.sceneButtons)
                {
                    if (pushButton.SceneName == controller.SceneName ||
                        SceneNames.IsSubScene(pushButton.SceneName, controller.SceneName))
                    {
                        this.radioButtons.activeButton = pushButton.Button;
                        break;
                    }
                }
            }
            else
            {
                this.Display = false;
            }
        }
        #endregion
    }
}
