/*
 * Carries the state of one scene request and tells subscribers of each change. Each Update sets
 * the state and raises the event at once on the caller's thread. The overloads store an error text
 * or a scene controller first, so listeners see it. Neither is cleared by a later Update.
 */
using System;
using BridaFen.MVP.Common;
using BridaFen.MVP.Scenes.Base;

namespace BridaFen.MVP.Scenes.Messages
{
	/// <summary>
	/// Follows one scene request through its states; subscribers hear every change. It is
	/// finished once the scene is Ready.
	/// </summary>
	public class SceneResponseModel : IEventModel<SceneResponseModel>
	{
		private event Action<SceneResponseModel> _onUpdate;

		public SceneResponseModel(SceneResponseState state)
		{
			CurrentState = state;
		}

		public SceneResponseModel(SceneResponseState state, string error)
		{
			CurrentState = state;
			Error = error;
		}

		public SceneResponseState CurrentState { get; private set; }

		public string Error { get; private set; }

		public ISceneController Controller { get; private set; }

		public bool isFinish
		{
			get
			{
				// True only once the state is Ready.
				return CurrentState == SceneResponseState.Ready;
			}
		}

		public void Subscribe(Action<SceneResponseModel> action)
		{
			_onUpdate += action;
		}

		public void Unsubscribe(Action<SceneResponseModel> action)
		{
			_onUpdate -= action;
		}

		public void Update(SceneResponseState state)
		{
			CurrentState = state;

			// Raised even when the state hasn't changed.
			if (_onUpdate != null)
				_onUpdate(this);
		}

		public void Update(SceneResponseState state, string error)
		{
			Error = error;
			Update(state);
		}

		public void Update(SceneResponseState state, ISceneController controller)
		{
			Controller = controller;
			Update(state);
		}
	}
}
