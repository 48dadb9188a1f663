/*
 * Loads one named resource through a subclass's CallLoader and delivers it to a per-call callback,
 * to subscribed events, or to both. Load returns the cached resource at once and refuses to start
 * while the state is anything but None. Otherwise it runs a coroutine that polls the response
 * until it is done. Setting ResourceName or destroying the component resets the cached resource
 * and the state, so a fresh load can begin.
 */
using UnityEngine;
using System;
using System.Collections;
using BridaFen.MVP.ResourceLoader.Messages;

namespace BridaFen.MVP.ResourceLoader
{
	public abstract class BaseAutomaticLoader : MonoBehaviour
	{
		[SerializeField]
		protected string _resourceName = null;
		[SerializeField]
		protected bool _loadOnAwake = false;
		[SerializeField]
		protected bool _loadOnStart = false;

		protected UnityEngine.Object _resource = null;
		protected WaitForSeconds _waitTime = null;

        protected LoadState _loadState = LoadState.None;

		protected event Action<UnityEngine.Object> _onLoad = null;
        protected event Action<string> _onError = null;
		
        protected abstract LoadResponse CallLoader();

		protected virtual void Awake()
		{
			// Polling interval used by LoadResource while a load is in progress.
			_waitTime = new WaitForSeconds(.1f);

			if(_loadOnAwake)
				Load();
		}

		protected virtual void Start()
		{
			if (_loadOnStart)
				Load();
		}

		void OnDestroy()
		{
			Clear();
		}

		/// <summary>
		/// Returns the loader to its pre-load condition: State goes back to None so Load will start
		/// again, and the name is emptied as well.
		/// </summary>
		public virtual void Clear()
		{
			if(_resource != null)
				_resource = null;

            _loadState = LoadState.None;
			_resourceName = string.Empty;
		}

        public string ResourceName
        {
            get
            {
                return _resourceName;
            }
            set
            {
                Clear();
                _resourceName = value;
            }
        }

        public UnityEngine.Object Resource
        {
            get
            {
                return _resource;
            }
        }

        public LoadState State
        {
            get
            {
                return _loadState;
            }
        }

        public bool IsLoaded
        {
            get
            {
                return _loadState == LoadState.Loaded || _loadState == LoadState.AlreadyLoaded;
            }
        }

        public void Subscribe(Action<string> action)
        {
            _onError += action;
        }

        public void Unsubscribe(Action<string> action)
        {
            _onError -= action;
        }

        public void Subscribe(Action<UnityEngine.Object> action)
        {
            _onLoad += action;
        }

        public void Unsubscribe(Action<UnityEngine.Object> action)
        {
            _onLoad -= action;
        }

		public void Load()
		{
			Load(null, null);
		}

        public void Load(Action<UnityEngine.Object> callback)
        {
            Load(callback, null);
        }

		/// <summary>
		/// Example: a second call made while the first is loading finds a non-None state, logs a
		/// warning and never calls its own callbacks.
		/// </summary>
		public void Load(Action<UnityEngine.Object> callback, Action<string> errorCallback)
		{
			if(_resource != null)
			{
				ProcessResource(callback, _resource);
				return;
			}

            if (_loadState != LoadState.None)
			{
                Debug.LogWarningFormat("Resource is not in an empty state [{0}]", _loadState);
				return;
			}

			StartCoroutine(LoadResource(callback, errorCallback));
		}

		protected IEnumerator LoadResource(Action<UnityEngine.Object> callback, Action<string> errorCallback)
		{
			LoadResponse response = CallLoader();
            _loadState = response.CurrentState;

            // The coroutine runs synchronously up to its first yield, so an already loaded
            // resource is delivered inside the Load call itself.
            if (_loadState == LoadState.AlreadyLoaded)
            {
                ProcessResource(callback, response.Content);
                yield break;
            }

            yield return null;

			// The state is mirrored every 0.1 seconds so that State reflects progress while the
			// load is waiting.
			while (!response.IsDone)
			{
                _loadState = response.CurrentState;
                yield return _waitTime;
            }

            _loadState = response.CurrentState;

			// Any state not listed here delivers nothing to either channel.
			switch(response.CurrentState)
			{
				case LoadState.NullRequest:
				case LoadState.UnknownResource:
				case LoadState.UnsupportedType:
				case LoadState.Error:
					ProcessError(errorCallback, response.Error);
					break;

				case LoadState.Loaded:
                case LoadState.AlreadyLoaded:
                    ProcessResource(callback, response.Content);
					break;
			}
		}

		/// <summary>
		/// The per-call callback runs before subscribed handlers. The error is logged only when
		/// neither exists.
		/// </summary>
		protected void ProcessError(Action<string> errorCallback, string error)
		{
			if(errorCallback != null)
			{
				errorCallback(error);

				//If Error has been passed as parameter and also was subscribed in the event system
				//Then both is called
				if (_onError != null)
					_onError(error);
			}
			else if (_onError != null)
			{
				_onError(error);
			}
			else
			{
				Debug.LogErrorFormat("Error Loading Resource [{0}] - {1}", _resourceName, error);
			}
		}

		/// <summary>
		/// Caches the object first, so later Load calls return it immediately through this same
		/// method.
		/// </summary>
		protected void ProcessResource(Action<UnityEngine.Object> callback, UnityEngine.Object obj)
        {
			_resource = obj;

			if(callback != null)
			{
				callback(_resource);

                //If Resource callback has been passed as parameter and also was subscribed in the event system
                //Then both is called
                if (_onLoad != null)
					_onLoad(_resource);
			}
            else if (_onLoad != null)
			{
				_onLoad(_resource);
			}
			else
			{
				Debug.LogWarningFormat("Resource Loaded [{0}] without callback or event", _resourceName);
			}
		}
	}
}
