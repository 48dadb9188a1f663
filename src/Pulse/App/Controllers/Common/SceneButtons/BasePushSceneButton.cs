/*
 * Base for buttons that push a scene. It raises OnPushSceneButtonPressed after each handled click
 * and OnPushSceneButtonInactivePressed after each click the base class treats as inactive.
 */
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common.SceneButtons
{
    public abstract class BasePushSceneButton : BaseSceneButton
    {
        public delegate void PushSceneButtonPressedDelegate(BasePushSceneButton pushSceneButton);
        public event PushSceneButtonPressedDelegate OnPushSceneButtonPressed = delegate { };
        public event PushSceneButtonPressedDelegate OnPushSceneButtonInactivePressed = delegate { };
        
        [Inject]
        protected ISceneRequestService _sceneRequestService;

        /// <summary>
        /// Defaults are an empty scene name, no arguments and a plain push; subclasses override
        /// what they need.
        /// </summary>
        public virtual string SceneName { get { return string.Empty; } }
        public virtual object[] Args { get { return null; } }
        public virtual SceneRequestType PushType { get { return SceneRequestType.Push; } }

        protected override bool CanClick 
        { 
            get 
            {
                // Clicking is refused while the target scene is already current, on top of any
                // rule of the base class.
                return base.CanClick && !_screenNavigationService.IsCurrentScene(SceneName);
            } 
        }

        protected override void OnClick()
        {
            base.OnClick();
            OnPushSceneButtonPressed(this);
        }

        protected override void OnInactiveClick()
        {
            base.OnInactiveClick();
            OnPushSceneButtonInactivePressed(this);
        }
    }
}
