/*
 * Drives a main menu popup that holds radio-style tab buttons, each tied to a menu type. On
 * Initialize it subscribes to scene-push events, sets up the gamer refresher, and opens the tab
 * named in the model data. Tabs are opened by firing the tab button's own click event. Pushing any
 * new scene closes the popup, and the subscription is removed again when the object is destroyed.
 */
using BridaFen.MVP.Popups.Base;
using BridaFen.MVP.Popups.Messages;
using BridaFen.MVP.Scenes.Base;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.GamerControllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ErrorModule;
using BridaFen.Pulse.Domain.PurchaseModule;
using BridaFen.Pulse.Domain.PurchaseModule.Services;
using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.Pulse.Presentation.Popups.MainMenu;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Popups.MessagePopup;
using BridaFen.Pulse.Domain.Services;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class MainMenuPopupController : BaseModelPopupController<MainMenuPopupModel, MainMenuPopupRequestData>
    {
        [Inject] IScreenNavigationService _screenNavigationService;

        [SerializeField] private MainMenuRadioMenu[] menus;
        [SerializeField] private GamerRefresherController refresherController;

        public override void Initialize()
        {
            base.Initialize();
            // Removing the handler before adding it means the popup holds only one subscription,
            // even if Initialize runs more than once.
            _screenNavigationService.UnsubscribeOnSceneEvent(SceneOperation.Push, OnScenePush);
            _screenNavigationService.SubscribeOnSceneEvent(SceneOperation.Push, OnScenePush);
            refresherController.Initialize(OnGamerRefresh);
            // If no configured tab matches the requested type, nothing is selected.
            GoToMenu(_modelData.RadioMenuType);
        }
        
        private void OnDestroy()
        {
            _screenNavigationService.UnsubscribeOnSceneEvent(SceneOperation.Push, OnScenePush);
        }

        /// <summary>
        /// Any scene push closes this popup, whichever scene is being pushed.
        /// </summary>
        private void OnScenePush(ISceneController sceneController)
        {
            Close();
        }

        /// <summary>
        /// This is a linear scan that returns the first entry whose type matches. It returns null
        /// when none match, and GoToMenu then does nothing.
        /// </summary>
        private MainMenuRadioMenu GetMenuByType(MainMenuRadioMenuType type)
        {
            for (int i = 0; i < menus.Length; i++)
            {
                if (menus[i].type == type)
                {
                    return menus[i];
                }
            }
            return null;
        }

        private void GoToMenu(MainMenuRadioMenuType type)
        {
            var menu = GetMenuByType(type);
            if (menu != null)
            {
                // Invoking onClick runs every listener on the button, so selecting a tab in code
                // behaves the same as a user tapping it.
                menu.button.onClick.Invoke();
            }
        }

        private void OnGamerRefresh()
        {
           
        }

        [Serializable]
        public class MainMenuRadioMenu
        {
            [SerializeField] public MainMenuRadioMenuType type;
            [SerializeField] public MultiTransitionButton button;
        }
    }
}
