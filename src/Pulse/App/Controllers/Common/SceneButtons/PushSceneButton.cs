/*
 * A push button configured entirely in the inspector. Scene name, push type and current-scene
 * action come from serialized fields, and the request model is constructed directly rather than
 * through the request service.
 */
using BridaFen.MVP.Scenes.Messages;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common.SceneButtons {
	public class PushSceneButton : BasePushSceneButton<SceneRequestModel> {
		[SerializeField]
		protected string sceneName;
		[SerializeField]
		protected SceneRequestType pushType;
		[SerializeField]
		protected ActionOnCurrentScene actionOnCurrentScene;

		public override string SceneName { get { return sceneName; } }
		public override SceneRequestType PushType { get { return pushType; } }

		protected override SceneRequestModel SceneRequestModel {
			get { return new SceneRequestModel(SceneName, PushType, actionOnCurrentScene); }
		}
	}
}
