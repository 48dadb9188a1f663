/*
 * Shows or hides the shared header bar and its back, quest and menu buttons to match each scene
 * the navigation service loads or reloads. Init runs after Zenject injection, subscribes one
 * handler to both scene events, and starts with the header hidden. OnDestroy removes both
 * subscriptions. The handler copies the show flags from scenes that implement
 * INavigationSceneController and hides the header for any other scene.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.GamerModule;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.MainMenu
{
    public class HeaderController : MonoBehaviour, IHeaderController
    {
        [SerializeField] private RectTransform content;

        [SerializeField] private Button backButton;

        [SerializeField] private Button shopButton;

        [SerializeField] private Button questButton;

        [SerializeField] private Button menuButton;

        [Inject] private IScreenNavigationService _screenNavigationService;
        private IGamer gamer;

        public bool Display
        {
            set { content.gameObject.SetActive(value); }
        }

        public bool DisplayBackButton
        {
            set { backButton.gameObject.SetActive(value); }
        }

        public bool DisplayQuestButton
        {
            set { questButton.gameObject.SetActive(value); }
        }

        public bool DisplayMenuButton
        {
            set { menuButton.gameObject.SetActive(value); }
        }

        /// <summary>
        /// PostInject runs after injection, so _screenNavigationService is set before subscribing.
        /// </summary>
        [PostInject]
        private void Init()
        {
            _screenNavigationService.SubscribeOnSceneEvent(SceneOperation.Load, PushReloadHandler);
            _screenNavigationService.SubscribeOnSceneEvent(SceneOperation.Reload, PushReloadHandler);
            Display = false;
        }

        private void OnDestroy()
        {
            _screenNavigationService.UnsubscribeOnSceneEvent(SceneOperation.Load, PushReloadHandler);
            _screenNavigationService.UnsubscribeOnSceneEvent(SceneOperation.Reload, PushReloadHandler);
        }

        private void PushReloadHandler(ISceneController controller)
        {
            // A null controller changes nothing, leaving the header as the previous scene set it.
            if (controller == null)
            {
                return;
            }

            INavigationSceneController navigationController = controller as INavigationSceneController;
            if (navigationController != null)
            {
                Display = navigationController.showHeader;
                DisplayBackButton = navigationController.showBackButton;
                DisplayQuestButton = navigationController.showQuestButton;
                DisplayMenuButton = navigationController.showMenuButton;
            }
            else
            {
                // Only the bar is hidden here; the button objects keep the states the last
                // navigation scene gave them, which shows if a later scene turns the header on.
                Display = false;
            }
        }
    }
}
