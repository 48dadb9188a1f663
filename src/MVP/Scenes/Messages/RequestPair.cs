using BridaFen.MVP.Scenes.Base;

namespace BridaFen.MVP.Scenes.Messages
{
	/// <summary>
	/// One entry of the scene history: the request that opened the scene, its response, and the
	/// scene's live controller, which is null while the scene is destroyed but kept in history.
	/// </summary>
	public class RequestPair
	{
		public ISceneRequestModel Request;
		public SceneResponseModel Response;
		public ISceneController Controller;
	}
}
