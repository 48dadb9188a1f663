/*
 * Pops the current scene with a black-screen load and, unlike its base, refuses clicks while any
 * tutorial is running.
 */
using BridaFen.Pulse.App.LoadingModule;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common.SceneButtons {
    public class PopSceneBackButton : BaseSceneButton {
        protected override bool CanClick { get { return base.CanClick && _tutorialService.IsRunningTutorial == false; } }

        protected override void OnClick() {
            _screenNavigationService.Pop(LoadingType.BlackScreen);
            base.OnClick();
        }
    }
}
