/*
 * Runs a single popup system: on Awake it loads a container scene, parents it under this object,
 * creates the model and hands the model to every view found beneath the container. Push validates
 * a request, queues it and returns a response the caller can watch. Update dequeues one request
 * per frame and starts a coroutine that fetches the prefab through the ResourceLoaderController,
 * instantiates it, initializes its IPopupController and pushes the pair onto the model. An
 * optional lock can block Push and the Model getter, while the other stack operations pass
 * straight through to the model. Events fire when a request is queued and when its popup is ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BridaFen.Common.Singleton;
using BridaFen.MVP.Popups.Messages;
using BridaFen.MVP.Common;
using BridaFen.MVP.ResourceLoader.Messages;
using BridaFen.MVP.ResourceLoader;
using BridaFen.MVP.Popups.Base;
using BridaFen.MVP.Popups.Lock;

namespace BridaFen.MVP.Popups
{
    public class PopupSystemController : SingletonUnit<PopupSystemController>
    {
        private const string SCENE_NAME = "MVP_PopupContainerScene";

        /// <summary>
        /// Accepted requests wait here for Update, which takes at most one per frame.
        /// </summary>
        private Queue<RequestPair> _requestQueue;
        private SceneAutomaticLoader _loader;
        private PopupSystemModel _model;
        /// <summary>
        /// Null means unlocked; see CanProcess.
        /// </summary>
        private IPopupSystemLocker _locker;

        private PopupEventController _events;

        //////////////////////////////////////////////////
        #region Initialization
        protected void Awake()
        {
            _loader = gameObject.AddComponent<SceneAutomaticLoader>();
            _events = gameObject.AddComponent<PopupEventController>();

            // Setting ResourceName clears the loader first, so the name has to be set before
            // Subscribe and Load. Load runs without callbacks, so the loaded scene only reaches
            // OnSceneLoaded through this subscription.
            _loader.ResourceName = SCENE_NAME;
            _loader.Subscribe(OnSceneLoaded);
            _loader.Load();

            _requestQueue = new Queue<RequestPair>();
        }

        /// <summary>
        /// The loaded object has to be a GameObject, since the result of the cast is used without a
        /// null check.
        /// </summary>
        protected void OnSceneLoaded(UnityEngine.Object scene)
        {
            GameObject go = scene as GameObject;
            go.transform.SetParent(gameObject.transform);
            go.transform.SetZero();

            // The model only exists from here on. PopupCount, Pop, Peek and the other pass-through
            // members need this callback to have run first, while ProcessRequest waits for it
            // instead.
            _model = gameObject.AddComponent<PopupSystemModel>();

            List<BasePopupSystemView> views = go.FindComponentsBottom<BasePopupSystemView>();

            // With no views the method returns before unsubscribing, so the loader component stays
            // in place.
            if (views == null)
                return;

            for (int i = 0; i < views.Count; i++)
                views[i].SetModel(_model);

            // Once the container is parented and the views have the model, the loader has no
            // further use.
            _loader.Unsubscribe(OnSceneLoaded);
            Destroy(_loader);
        }
        #endregion

        //////////////////////////////////////////////////
        #region Properties

        public int PopupCount
        {
            get
            {
                return _model.Count;
            }
        }

        public IPopupEventController Events
        {
            get
            {
                return _events;
            }
        }

        /// <summary>
        /// Returns null while a lock is engaged, unlike the other members that reach the model.
        /// </summary>
        public PopupSystemModel Model
        {
            get
            {
                if (!CanProcess())
                    return null;

                return _model;
            }
        }

        /// <summary>
        /// Returns empty rather than null before the model exists. Once the model exists it may
        /// still return null when both stacks are empty.
        /// </summary>
        public string CurrentPopup
        {
            get
            {
                if (_model == null)
                    return string.Empty;

                return _model.CurrentPopup;
            }
        }

        public int RequestCount
        {
            get
            {
                return _requestQueue.Count;
            }
        }

        /// <summary>
        /// Reads the controller from the response of the top pair, checking priority popups first,
        /// and returns null when any step is missing.
        /// </summary>
        public IPopupController CurrentController
        {
            get
            {
                if (_model == null)
                    return null;

                RequestPair current = _model.Peek();

                if (current == null)
                    return null;

                if (current.Response == null)
                    return null;

                return current.Response.Controller;
            }
        }
        #endregion

        //////////////////////////////////////////////////
        #region Lock

        public IPopupSystemLocker Lock
        {
            get
            {
                return _locker;
            }
        }

        /// <summary>
        /// Refuses to drop a lock that is currently engaged. A lock that is absent or not engaged
        /// is cleared, and true is returned.
        /// </summary>
        public bool RemoveLock()
        {
            if (_locker != null && _locker.IsLocked)
            {
                Debug.LogWarning("There is a Lock already locking the system. Please unlock and then remove it.");
                return false;
            }
            _locker = null;

            return true;
        }

        /// <summary>
        /// Replacement follows the same rule as RemoveLock, and passing null works like removing
        /// the lock.
        /// </summary>
        public bool AttachLock(IPopupSystemLocker locker)
        {
            if (_locker != null && _locker.IsLocked)
            {
                Debug.LogWarning("There is a Lock already locking the system. Please unlock and replace the lock.");
                return false;
            }

            _locker = locker;

            return true;
        }

        /// <summary>
        /// Only Push and the Model getter consult this check.
        /// </summary>
        private bool CanProcess()
        {
            if (_locker == null)
                return true;

            if (_locker.IsLocked)
            {
                Debug.LogWarning("Action cannot be completed because the system is locked");
                return false;
            }

            return true;
        }
        #endregion

        //////////////////////////////////////////////////
        #region Control
        public void Pop(IPopupController controller)
        {
            // These pass-throughs ignore the lock and need the model to exist.
            _model.Pop(controller);
        }

        public void MoveToTop(IPopupController controller)
        {
            _model.MoveToTop(controller);
        }

        public void Pop()
        {
            _model.Pop();
        }

        public IPopupController Peek()
        {
            RequestPair pair = _model.Peek();

            if (pair == null)
                return null;

            return pair.Controller;
        }

        public void Clear()
        {
            _model.Clear();
        }

        /// <summary>
        /// Returns null when locked, an error response for an invalid request, or the acknowledged
        /// response that ProcessRequest will keep updating.
        /// </summary>
        public PopupResponseModel Push(IPopupRequestModel model)
        {
            if (!CanProcess())
                return null;

            PopupResponseModel res = CheckRequest(model);

            if (res.CurrentState != PopupResponseState.Acknowledge)
                return res;

            RequestPair response = new RequestPair();
            response.Request = model;
            response.Response = res;

            // Nothing is shown here; Update picks the pair up on a later frame.
            _requestQueue.Enqueue(response);

            _events.RaiseOnRequestStart(model);

            return response.Response;
        }

        private PopupResponseModel CheckRequest(IPopupRequestModel model)
        {
            // A request with any non-empty name is acknowledged even when no prefab by that name
            // exists. That case only surfaces later, as an Error state from the loader.
            if (model == null)
                return new PopupResponseModel(PopupResponseState.NullRequest, "Null Request");

            if (string.IsNullOrEmpty(model.PopupName))
                return new PopupResponseModel(PopupResponseState.UnknownPopup, "Unknown Popup Name [null]");

            return new PopupResponseModel(PopupResponseState.Acknowledge);
        }

        private void Update()
        {
            // One request is dequeued per frame, but each coroutine then runs independently. A
            // popup whose prefab is already cached can therefore reach the model before an earlier
            // one that is still loading.
            if (_requestQueue.Count > 0)
            {
                RequestPair pair = _requestQueue.Dequeue();
                StartCoroutine(ProcessRequest(pair));
            }
        }

        /// <summary>
        /// Moves the response through Loading, Loaded, Initializing and Ready, or stops at Error
        /// with a message.
        /// </summary>
        private IEnumerator ProcessRequest(RequestPair pair)
        {
            IPopupRequestModel request = pair.Request;
            PopupResponseModel response = pair.Response;

            response.Update(PopupResponseState.Loading);

            Object resource = null;

            // A cached prefab is taken synchronously and skips the frame waits in the else branch.
            if (Singleton<ResourceLoaderController>.instance.IsResourceLoaded(request.PopupName, ResourceType.Prefab))
            {
                resource = Singleton<ResourceLoaderController>.instance.GetResource(request.PopupName, ResourceType.Prefab);
            }
            else
            {
                // Waits a frame before asking the loader, then polls once per frame until the load
                // reports done.
                yield return null;
                LoadResponse loadResponse = Singleton<ResourceLoaderController>.instance.LoadPrefab(request.PopupName);

                while (!loadResponse.IsDone)
                    yield return null;

                // Any load state not listed leaves resource null and falls through to the null
                // check below.
                switch (loadResponse.CurrentState)
                {
                    case LoadState.NullRequest:
                    case LoadState.UnknownResource:
                    case LoadState.UnsupportedType:
                    case LoadState.Error:
                        Debug.LogErrorFormat("An Error Ocurred [{0}]-[{1}]", loadResponse.CurrentState, loadResponse.Error);
                        response.Update(PopupResponseState.Error, loadResponse.Error);
                        yield break;

                    case LoadState.Loaded:
                    case LoadState.AlreadyLoaded:
                        resource = loadResponse.Content;
                        break;
                }

                if (resource == null)
                {
                    response.Update(PopupResponseState.Error, "Null resource loaded");
                    yield break;
                }
            }

            response.Update(PopupResponseState.Loaded);
            // One more frame passes between the Loaded state and instantiation.
            yield return null;

            GameObject clone = Instantiate(resource) as GameObject;

            if (clone == null)
            {
                response.Update(PopupResponseState.Error, "Null instance");
                yield break;
            }

            IPopupController controller = clone.GetComponent<IPopupController>();

            if (controller == null)
            {
                // Destroying the clone means a prefab without the controller interface leaves
                // nothing in the scene.
                Destroy(clone);
                response.Update(PopupResponseState.Error, "Could not find Controller interface");
                yield break;
            }

            // Callers can see the controller from this state on, before it is added to the model.
            response.Update(PopupResponseState.Initializing, controller);

            AddDataToController(controller, request);

            controller.Initialize();

            // A popup can finish loading before the container scene arrives, so the pair is held
            // here until OnSceneLoaded creates the model.
            while (_model == null)
                yield return null;

            _model.Push(pair);
            response.Update(PopupResponseState.Ready);

            // The finish event is raised only on this success path; the error exits above raise
            // nothing.
            _events.RaiseOnRequestFinish(pair.Request);
        }

        /// <summary>
        /// Always hands the request to the controller. A mismatch between ExpectData and
        /// ContainsData is only logged, and Initialize still runs afterwards either way.
        /// </summary>
        private void AddDataToController(IPopupController controller, IPopupRequestModel request)
        {
            controller.SetRequestModel(request);

            if (controller.ExpectData && !request.ContainsData)
            {
                Debug.LogWarningFormat("The Popup expect data but nothing was given");
                return;
            }
            else if (!controller.ExpectData && request.ContainsData)
            {
                Debug.LogWarningFormat("The Popup does not expect data but the request contains data");
                return;
            }
        }
        #endregion
    }
}
