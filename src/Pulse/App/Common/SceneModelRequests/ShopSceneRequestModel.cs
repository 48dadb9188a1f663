using BridaFen.MVP.Scenes.Messages;

namespace BridaFen.Pulse.App.Common.SceneModelRequests {
	/// <summary>
	/// Scene request for the shop. By default it is a push request with a back button and the root menu defaults.
	/// </summary>
	public class ShopSceneRequestModel : BaseVariableRootNavigationSceneRequestModel {
	
		public ShopSceneRequestModel (string name = "ShopScene", SceneRequestType type = SceneRequestType.Push, bool showBackButton = true) 
			: base (name, type, showBackButton, false, true) {

		}
	}
}
