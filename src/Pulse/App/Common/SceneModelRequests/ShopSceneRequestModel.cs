/*
 * Scene request model for the shop scene, whose arguments all have defaults and are passed
 * unchanged to the base constructor.
 */
using BridaFen.MVP.Scenes.Messages;

namespace BridaFen.Pulse.App.Common.SceneModelRequests {
	public class ShopSceneRequestModel : BaseVariableRootNavigationSceneRequestModel {
	
		public ShopSceneRequestModel (string name = SceneName.ShOP, SceneRequestType type = SceneRequestType.Standard, bool showBackButton = true) 
			: base (name, type, showBackButton) {

		}
	}
}
