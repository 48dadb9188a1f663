namespace BridaFen.MVP.Scenes.Messages
{
	/// <summary>
	/// A request for a scene by name, without data. Unless told otherwise the scene is pushed and
	/// the current one is destroyed.
	/// </summary>
	public class SceneRequestModel : ISceneRequestModel
	{
		protected string _sceneName;
		protected SceneRequestType _requestType;
		protected ActionOnCurrentScene _actionOnCurrent;

		public SceneRequestModel(string sceneName, SceneRequestType requestType = SceneRequestType.Push, ActionOnCurrentScene actionOnCurrent = ActionOnCurrentScene.Destroy)
		{
			_sceneName = sceneName;
			_requestType = requestType;
			_actionOnCurrent = actionOnCurrent;
		}

		// Implemented explicitly, so that in request models the name SceneName is the class of scene names.
		string ISceneRequestModel.SceneName
		{
			get
			{
				return _sceneName;
			}
		}

		public virtual bool ContainsData
		{
			get
			{
				return false;
			}
		}

		public virtual object Data
		{
			get
			{
				return null;
			}
		}

		public ActionOnCurrentScene ForCurrentScene
		{
			get
			{
				return _actionOnCurrent;
			}
		}

		public SceneRequestType RequestType
		{
			get
			{
				return _requestType;
			}
		}
	}

	/// <summary>
	/// A scene request that carries data of type T for the scene's controller.
	/// </summary>
	public class SceneRequestModel<T> : SceneRequestModel
	{
		private T _data;

		public SceneRequestModel(string sceneName, T data)
			: this(sceneName, SceneRequestType.Push, data)
		{
		}

		public SceneRequestModel(string sceneName, SceneRequestType requestType, T data)
			: base(sceneName, requestType)
		{
			_data = data;
		}

		public override bool ContainsData
		{
			get
			{
				return _data != null;
			}
		}

		public override object Data
		{
			get
			{
				return _data;
			}
		}
	}
}
