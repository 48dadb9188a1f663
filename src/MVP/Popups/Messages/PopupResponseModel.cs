/*
 * Carries the state of one popup request and tells subscribers of each change. Every Update sets
 * the new state and then raises the event synchronously on the caller's thread. The overloads
 * first store an error text or the popup controller, so subscribers see it already set. Error and
 * Controller are kept across later updates that don't replace them.
 */
using System;
using BridaFen.MVP.Common;
using BridaFen.MVP.Popups.Base;

namespace BridaFen.MVP.Popups.Messages
{
	/// <summary>
	/// Follows one popup request through its states; subscribers hear every change. It is
	/// finished once the popup is Ready.
	/// </summary>
	public class PopupResponseModel : IEventModel<PopupResponseModel>
	{
		private event Action<PopupResponseModel> _onUpdate;

		public PopupResponseModel(PopupResponseState state)
		{
			CurrentState = state;
		}

		public PopupResponseModel(PopupResponseState state, string error)
		{
			CurrentState = state;
			Error = error;
		}

		public PopupResponseState CurrentState { get; private set; }

		public string Error { get; private set; }

		public IPopupController Controller { get; private set; }

		/// <summary>
		/// True only in the Ready state; every other state counts as unfinished.
		/// </summary>
		public bool isFinish
		{
			get
			{
				return CurrentState == PopupResponseState.Ready;
			}
		}

		public void Subscribe(Action<PopupResponseModel> action)
		{
			_onUpdate += action;
		}

		public void Unsubscribe(Action<PopupResponseModel> action)
		{
			_onUpdate -= action;
		}

		public void Update(PopupResponseState state)
		{
			CurrentState = state;
			RaiseUpdate();
		}

		public void Update(PopupResponseState state, string error)
		{
			Error = error;
			Update(state);
		}

		public void Update(PopupResponseState state, IPopupController controller)
		{
			Controller = controller;
			Update(state);
		}

		private void RaiseUpdate()
		{
			// Raised on every Update, even when the state hasn't changed.
			if (_onUpdate != null)
				_onUpdate(this);
		}
	}
}
