/*
 * A MonoBehaviour that holds the popup system's events as private delegates. Listeners join and
 * leave through the Subscribe and Unsubscribe pairs, and the Raise methods call them
 * synchronously. Raising an event with no listeners does nothing.
 */
using System;
using UnityEngine;
using BridaFen.MVP.Popups.Base;
using BridaFen.MVP.Popups.Messages;

namespace BridaFen.MVP.Popups
{
	/// <summary>
	/// Holds the popup system's events and raises them for the controller.
	/// </summary>
	public class PopupEventController : MonoBehaviour, IPopupEventController
	{
		/// <summary>
		/// Subscribing the same action twice makes it run twice per raise; each Unsubscribe removes
		/// one of those copies.
		/// </summary>
		private event Action<IPopupRequestModel> _onRequestStart;
		private event Action<IPopupRequestModel> _onRequestFinish;
		private event Action<IPopupController> _onPush;

		public void SubscribeOnRequestStart(Action<IPopupRequestModel> action)
		{
			_onRequestStart += action;
		}

		public void UnsubscribeOnRequestStart(Action<IPopupRequestModel> action)
		{
			_onRequestStart -= action;
		}

		public void SubscribeOnRequestFinish(Action<IPopupRequestModel> action)
		{
			_onRequestFinish += action;
		}

		public void UnsubscribeOnRequestFinish(Action<IPopupRequestModel> action)
		{
			_onRequestFinish -= action;
		}

		public void SubscribeOnPush(Action<IPopupController> action)
		{
			_onPush += action;
		}

		public void UnsubscribeOnPush(Action<IPopupController> action)
		{
			_onPush -= action;
		}

		/// <summary>
		/// Listeners run in subscription order on the caller's thread, and an exception from one
		/// stops the rest.
		/// </summary>
		public void RaiseOnRequestStart(IPopupRequestModel request)
		{
			if (_onRequestStart != null)
				_onRequestStart(request);
		}

		public void RaiseOnRequestFinish(IPopupRequestModel request)
		{
			if (_onRequestFinish != null)
				_onRequestFinish(request);
		}
	}
}
