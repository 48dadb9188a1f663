/*
 * Chat message view whose Button is enabled only for messages with text. When pressed, it
 * navigates to a scene named in the message's extra data. SetScreenNavigationReference must supply
 * the navigation service, or scene actions do nothing.
 */
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Chat.App;
using BridaFen.Chat.Presentation;
using BridaFen.Pulse.App.Services;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.UIControllers.Chat
{
    public class ChatMessageActionButtonController : BaseChatMessageView<Button>
    {
        private IScreenNavigationService _screenNavigationService = null;

        public ChatMessageActionButtonController() {}

        public void SetScreenNavigationReference(IScreenNavigationService screenNavigationService)
        {
            _screenNavigationService = screenNavigationService;
        }

        /// <summary>
        /// Disables first, then re-enables only when the message text is non-empty, so a null or
        /// empty message leaves the button off.
        /// </summary>
        protected override void OnAllChecked(ChatMessageModel model)
        {
            _uiComponent.enabled = false;

            if (string.IsNullOrEmpty(model.Message))
            {
                return;
            }

            _uiComponent.enabled = true;
        }

        protected override void OnModelNotChecked(ChatMessageModel model)
        {
            _uiComponent.enabled = false;
        }

        public void OnButtonAction()
        {
            if (_model.IsExtraDataLinkAction)
            {
            }

            // Pops the current screen before pushing the target scene, so the target replaces it
            // rather than stacking on it.
            if (_model.IsExtraDataSceneAction)
            {
                BaseNavigationSceneRequestModel requestModel = new BaseNavigationSceneRequestModel(_model.SceneExtraData, SceneRequestType.Push, new BaseNavigationSceneModel(true, false, true, false, true));

                if (_screenNavigationService != null)
                {
                    _screenNavigationService.Pop(LoadingType.TimeBasedSpinnerOverlay);
                    _screenNavigationService.Push(requestModel, LoadingType.TimeBasedSpinnerOverlay, false, true);
                }
            }
        }
    }
}
