/*
 * On click, builds a request model of type T from the scene name, push type and arguments, pushes
 * it through the navigation service with the chosen loading style, then runs the base click.
 */
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Controllers.Common.SceneButtons {
	public abstract class BasePushSceneButton<T> : BasePushSceneButton where T : SceneRequestModel {
		protected virtual LoadingType loadingType { get { return LoadingType.TimeBasedSpinnerOverlay; } }

		protected virtual T SceneRequestModel { get { return _sceneRequestService.BuildSceneRequestModel<T>(SceneName, PushType, Args); } }

		protected override void OnClick() {
            _screenNavigationService.Push(SceneRequestModel, loadingType, false, true);
			base.OnClick();
		}
	}

}
