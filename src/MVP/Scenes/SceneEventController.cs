/*
 * A MonoBehaviour that holds the scene system's events as private delegates. Each event has a pair
 * of Subscribe and Unsubscribe methods and a Raise method that calls its listeners synchronously
 * on the caller's thread. Raising an event with no listeners does nothing. Besides request start
 * and finish, it carries controller events for push, pop, reload and load. It also carries a
 * change event that passes from and to strings, and the root GameObject of a loaded scene.
 */
using System;
using UnityEngine;
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;

namespace BridaFen.MVP.Scenes
{
	/// <summary>
	/// Holds the scene system's events and raises them for the controller.
	/// </summary>
	public class SceneEventController : MonoBehaviour, ISceneEventController
	{
		/// <summary>
		/// Adding the same action twice makes it run twice per raise. Each Unsubscribe removes one
		/// copy, and removing an action never added changes nothing.
		/// </summary>
		private event Action<ISceneRequestModel> _onRequestStart;
		private event Action<ISceneRequestModel> _onRequestFinish;
		private event Action<ISceneController> _onPush;
		private event Action<ISceneController> _onPop;
		private event Action<ISceneController> _onReload;
		private event Action<ISceneController> _onLoad;
		private event Action<string, string> _onSceneChanged;
		private event Action<GameObject> _onSceneLoaded;

		public void SubscribeOnRequestStart(Action<ISceneRequestModel> action)
		{
			_onRequestStart += action;
		}

		public void UnsubscribeOnRequestStart(Action<ISceneRequestModel> action)
		{
			_onRequestStart -= action;
		}

		public void SubscribeOnRequestFinish(Action<ISceneRequestModel> action)
		{
			_onRequestFinish += action;
		}

		public void UnsubscribeOnRequestFinish(Action<ISceneRequestModel> action)
		{
			_onRequestFinish -= action;
		}

		public void SubscribeOnPush(Action<ISceneController> action)
		{
			_onPush += action;
		}

		public void UnsubscribeOnPush(Action<ISceneController> action)
		{
			_onPush -= action;
		}

		public void SubscribeOnPop(Action<ISceneController> action)
		{
			_onPop += action;
		}

		public void UnsubscribeOnPop(Action<ISceneController> action)
		{
			_onPop -= action;
		}

		public void SubscribeOnReload(Action<ISceneController> action)
		{
			_onReload += action;
		}

		public void UnsubscribeOnReload(Action<ISceneController> action)
		{
			_onReload -= action;
		}

		public void SubscribeOnLoad(Action<ISceneController> action)
		{
			_onLoad += action;
		}

		public void UnsubscribeOnLoad(Action<ISceneController> action)
		{
			_onLoad -= action;
		}

		public void SubscribeOnSceneChanged(Action<string, string> action)
		{
			_onSceneChanged += action;
		}

		/// <summary>
		/// Removes a listener from the scene-changed event, the counterpart of
		/// SubscribeOnSceneChanged.
		/// </summary>
		public void UnsubscribeOnReload(Action<string, string> action)
		{
			_onSceneChanged -= action;
		}

		public void SubscribeOnSceneLoaded(Action<GameObject> action)
		{
			_onSceneLoaded += action;
		}

		public void UnsubscribeOnSceneLoaded(Action<GameObject> action)
		{
			_onSceneLoaded -= action;
		}

		public void RaiseOnRequestStart(ISceneRequestModel request)
		{
			if (_onRequestStart != null)
				_onRequestStart(request);
		}

		public void RaiseOnRequestFinish(ISceneRequestModel request)
		{
			if (_onRequestFinish != null)
				_onRequestFinish(request);
		}

		/// <summary>
		/// If one listener throws, the listeners after it aren't called.
		/// </summary>
		public void RaiseOnPush(ISceneController controller)
		{
			if (_onPush != null)
				_onPush(controller);
		}

		public void RaiseOnPop(ISceneController controller)
		{
			if (_onPop != null)
				_onPop(controller);
		}

		public void RaiseOnReload(ISceneController controller)
		{
			if (_onReload != null)
				_onReload(controller);
		}

		public void RaiseOnLoad(ISceneController controller)
		{
			if (_onLoad != null)
				_onLoad(controller);
		}

		/// <summary>
		/// Listeners get the two strings in this order: from, then to.
		/// </summary>
		public void RaiseOnSceneChanged(string from, string to)
		{
			if (_onSceneChanged != null)
				_onSceneChanged(from, to);
		}

		/// <summary>
		/// Listeners receive the GameObject as passed in; it isn't checked for null here.
		/// </summary>
		public void RaiseOnSceneLoaded(GameObject root)
		{
			if (_onSceneLoaded != null)
				_onSceneLoaded(root);
		}
	}
}
