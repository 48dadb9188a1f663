using UnityEngine;
using BridaFen.MVP.Scenes.Messages;

namespace BridaFen.MVP.Scenes.Base
{
	/// <summary>
	/// Base of every scene controller. The scene system gives it its request, then initializes
	/// it; deinitializing happens before the scene is hidden or destroyed.
	/// </summary>
	public class BaseSceneController : MonoBehaviour, ISceneController
	{
		protected ISceneRequestModel _requestModel;

		private bool _persistent;

		public virtual void SetRequestModel(ISceneRequestModel model)
		{
			_requestModel = model;
		}

		public virtual void Initialize()
		{
		}

		public virtual void Deinitialize()
		{
		}

		public virtual void Reload()
		{
		}

		/// <summary>
		/// Closing a scene means going back from it.
		/// </summary>
		public virtual void Close()
		{
			if (SceneSystemController.IsInstantiated())
				SceneSystemController.instance.Pop();
		}

		/// <summary>
		/// By default a scene leaves the back press unhandled.
		/// </summary>
		public virtual void HandleBackButton(out bool handled)
		{
			handled = false;
		}

		public void SetPersistent(bool persistent)
		{
			_persistent = persistent;
		}

		public bool IsReady
		{
			get
			{
				return _requestModel != null && gameObject.activeInHierarchy;
			}
		}

		public virtual DataExpectations ExpectData
		{
			get
			{
				return DataExpectations.None;
			}
		}

		public GameObject Root
		{
			get
			{
				return gameObject;
			}
		}

		public string SceneName
		{
			get
			{
				if (_requestModel == null)
					return string.Empty;

				return _requestModel.SceneName;
			}
		}

		public bool Persistent
		{
			get
			{
				return _persistent;
			}
		}
	}

	/// <summary>
	/// A scene controller that needs data of type T; the request's data is in _modelData.
	/// </summary>
	public class BaseSceneController<T> : BaseSceneController
	{
		protected T _modelData;

		public override void SetRequestModel(ISceneRequestModel model)
		{
			base.SetRequestModel(model);

			_modelData = model != null && model.Data is T ? (T)model.Data : default(T);
		}

		public override DataExpectations ExpectData
		{
			get
			{
				return DataExpectations.Mandatory;
			}
		}
	}
}
