/*
 * Lets only one popup request run at a time on the shared PopupSystemController, and starts the
 * loading service while each request is in flight. Push and the queue coroutine both go through
 * PushInternal. It rejects a request while another is pending, stores the request's settings in
 * fields, pushes to the controller and subscribes to the returned response. Response events can
 * inject the popup once it is ready. On ready or error they call HandlePopupRequestFinished, which
 * unsubscribes, resets the fields, stops loading and calls the requester back. QueuePush buffers
 * requests until the previous one finishes, and pushed names are remembered for UnloadAllPopups.
 */
#region PULSE
using Array = System.Array;

using System;
using BridaFen.MVP.Popups.Base;
using BridaFen.MVP.Popups.Messages;
using System.Collections.Generic;
using BridaFen.MVP.Scenes;
using BridaFen.MVP.Popups;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.Factories;
using System.Collections;
using System.Linq;
using BridaFen.MVP.ResourceLoader;
using BridaFen.MVP.ResourceLoader.Messages;

namespace BridaFen.Pulse.App.Repositories
{
    public class PopupRepository : IPopupRepository
    {
        /// <summary>
        /// Holds the arguments of one QueuePush call until PushQueueRoutine can hand them to
        /// PushInternal.
        /// </summary>
        private class PopupPushRequest
        {
            public PopupRequestModel requestModel;
            public LoadingType loadingType;
            public bool explicitInject;
            public bool restrictToOne;
            public Action<PopupResponseModel> onComplete;

            public PopupPushRequest(PopupRequestModel requestModel, LoadingType loadingType, bool explicitInject, bool restrictToOne, Action<PopupResponseModel> onComplete)
            {
                this.requestModel = requestModel;
                this.loadingType = loadingType;
                this.explicitInject = explicitInject;
                this.restrictToOne = restrictToOne;
                this.onComplete = onComplete;
            }
        }

        public PopupRepository(ILoadingService loadingService, CoroutineFactory routineRunner)
        {
            _loadingService = loadingService;
            _routineRunner = routineRunner;

            // Creates the popup controller singleton up front, since the other members reach it
            // through its instance.
            BridaFen.MVP.Popups.PopupSystemController.Instantiate();
        }

        /// <summary>
        /// True from a successful push until the response reaches ready or an error state;
        /// PushInternal rejects new pushes while this holds.
        /// </summary>
        public bool IsProcessingRequest { get { return currentPopupResponse != null; } }

        public int StackCount { get { return BridaFen.MVP.Popups.PopupSystemController.instance.PopupCount; } }

        /// <summary>
        /// Matches by popup name against each entry of the controller's model; false when the model
        /// is null, and entries without a request never match.
        /// </summary>
        public bool IsPopupInStack(string popupName)
        {
            return BridaFen.MVP.Popups.PopupSystemController.instance.Model != null &&
                BridaFen.MVP.Popups.PopupSystemController.instance.Model.GetAsList().Any((pair) =>
                {
                    return pair.Request != null && pair.Request.PopupName == popupName;
                });
        }

        /// <summary>
        /// Returns the first component of type T found under the controller's object, so with
        /// several popups of the same type open it returns whichever the hierarchy search reaches
        /// first.
        /// </summary>
        public T GetActiveController<T>() where T : BasePopupController
        {
            return BridaFen.MVP.Popups.PopupSystemController.instance.gameObject.GetComponentInChildren<T>();
        }

        /// <summary>
        /// Passes isLastRequest as true, so a non-None loading type is stopped when this request
        /// finishes.
        /// </summary>
        public PopupResponseModel Push(PopupRequestModel request, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay, bool explicitInject = false, bool restrictToOne = false,
            Action<PopupResponseModel> onComplete = null)
        {
            return PushInternal(request, loadingType, explicitInject, restrictToOne, onComplete, true);
        }

        public void ClearStack()
        {
            BridaFen.MVP.Popups.PopupSystemController.instance.Clear();
        }

        /// <summary>
        /// Each rejection path calls onComplete with null and returns null without starting
        /// loading, so callers must handle a null result. Otherwise the fields are set before the
        /// controller push, so response events see this request's settings. Returns
        /// currentPopupResponse rather than response, which is null if the request was already
        /// finished and cleared by then.
        /// </summary>
        private PopupResponseModel PushInternal(PopupRequestModel request, LoadingType loadingType, bool explicitInject, bool restrictToOne, Action<PopupResponseModel> onComplete, bool isLastRequest)
        {
            if (request == null)
            {
                PopupWarningLog("Ignoring null popup request.");

                onComplete?.Invoke(null);
                return null;
            }

            if (IsProcessingRequest)
            {
                PopupWarningLog("Currently processing popup request [{0}], ignoring push request [{1}].", processingPopupName, request.PopupName);

                onComplete?.Invoke(null);
                return null;
            }

            if (restrictToOne && IsPopupInStack(request.PopupName))
            {
                PopupWarningLog("Popup [{0}] already in stack, ignoring push request.", request.PopupName);

                onComplete?.Invoke(null);
                return null;
            }

            PreRequestSetup(request.PopupName, PopupOperation.Push, loadingType, explicitInject, onComplete, isLastRequest);
            var response = BridaFen.MVP.Popups.PopupSystemController.instance.Push(request);

            //Register the popup request in the list of loaded popup requests
            RegisterPopupLoad(request.PopupName);

            // A null response from the controller still goes through the finish path, which stops
            // loading and calls onComplete with null.
            if (!ProcessPopupRequest(response))
            {
                HandlePopupRequestFinished(null);
            }

            return currentPopupResponse;
        }

        private void PreRequestSetup(string popupName, PopupOperation operation, LoadingType loadingType, bool explicitInject, Action<PopupResponseModel> onComplete, bool isLastRequest)
        {
            this.loadingType = loadingType;
            _loadingService.StartLoading(loadingType, null, null);

            processingPopupName = popupName;
            currentPopupOperation = operation;
            injectWhenReady = explicitInject;
            requestFinishedCallback = onComplete;
            // Loading is started for every type but marked for stopping only when it is not None;
            // for example loadingType None with isLastRequest true gives false here.
            isProcessingLastPopupRequest = isLastRequest && !(loadingType == LoadingType.None);
        }

        private bool ProcessPopupRequest(PopupResponseModel response)
        {
            currentPopupResponse = response;

            if (currentPopupResponse == null)
            {
                return false;
            }

            currentPopupResponse.Subscribe(HandlePopupResponseEvents);
            return true;
        }

        private void HandlePopupResponseEvents(PopupResponseModel response)
        {
            PopupInfoLog("Current popup response state = {0}, scene name = {1}", response.CurrentState, response.Controller != null ? response.Controller.PopupName : "null");

            // Injection runs before the done check because finishing resets injectWhenReady.
            if (injectWhenReady && IsResponseReady(response))
            {
                response.Controller.Root.Inject();
            }

            if (IsResponseDone(response))
            {
                HandlePopupRequestFinished(response);
            }
        }

        /// <summary>
        /// Also reached with null when the controller returned no response. The callback runs last,
        /// after the fields are reset, so it may push another popup without being rejected as busy.
        /// </summary>
        private void HandlePopupRequestFinished(PopupResponseModel response)
        {
            if (currentPopupResponse != null)
            {
                currentPopupResponse.Unsubscribe(HandlePopupResponseEvents);

                PopupInfoLog("Finished processing popup request [{0}] - [{1}]", currentPopupOperation, processingPopupName);
                currentPopupResponse = null;
            }

            currentPopupOperation = PopupOperation.None;
            processingPopupName = string.Empty;
            injectWhenReady = false;

            if (isProcessingLastPopupRequest)
            {
                _loadingService.StopLoading(loadingType, LoadingSystemType.All);
            }

            requestFinishedCallback?.Invoke(response);
        }

        private bool IsPopupResponseError(PopupResponseState state)
        {
            switch (state)
            {
                case PopupResponseState.NullRequest:
                case PopupResponseState.UnknownPopup:
                case PopupResponseState.Error:
                    return true;
            }

            return false;
        }

        private bool IsResponseReady(PopupResponseModel response)
        {
            // Ready needs both isFinish and the Ready state; the Ready state without isFinish does
            // not count as ready or done.
            return (response != null && response.isFinish && response.CurrentState == PopupResponseState.Ready);
        }

        private bool IsResponseDone(PopupResponseModel response)
        {
            return IsResponseReady(response) || IsPopupResponseError(response.CurrentState);
        }

        private void PopupInfoLog(string log, params object[] args)
        {
            PopupLog(log, 'i', args);
        }

        private void PopupWarningLog(string log, params object[] args)
        {
            PopupLog(log, 'w', args);
        }

        private void PopupErrorLog(string log, params object[] args)
        {
            PopupLog(log, 'e', args);
        }

        private void PopupLog(string log, char level, params object[] args)
        {
            string formattedString = string.Format("Pulse:{0}", level);
        }

        // -----Push Request Queue

        /// <summary>
        /// queues the push request and starts the queue routine if it is not running
        /// </summary>
        /// <param name="requestModel"></param>
        /// <param name="loadingType"></param>
        /// <param name="explicitInject"></param>
        /// <param name="restrictToOne"></param>
        /// <param name="onComplete"></param>
        public void QueuePush(PopupRequestModel requestModel, LoadingType loadingType, bool explicitInject, bool restrictToOne, System.Action<PopupResponseModel> onComplete)
        {
            var popupPushRequest = new PopupPushRequest(requestModel, loadingType, explicitInject, restrictToOne, onComplete);
            pushRequestQueue.Enqueue(popupPushRequest);

            // The routine drains the whole queue, so one running instance also serves requests
            // added while it runs.
            if (!runningPushQueueRoutine)
            {
                _routineRunner.StartCoroutine(PushQueueRoutine());
            }
        }

        /// <summary>
        /// routine to push the requests when no other request is been processed
        /// </summary>
        /// <returns></returns>
        private IEnumerator PushQueueRoutine()
        {
            runningPushQueueRoutine = true;
            while (pushRequestQueue.Count > 0)
            {
                // wait until no request is being processed
                while (IsProcessingRequest)
                {
                    // Yields one frame at a time until the current popup request has finished.
                    yield return null;
                }
                var pushRequest = pushRequestQueue.Dequeue();
                // A queued request can still be rejected here, for example by restrictToOne, and
                // its onComplete then receives null.
                PushInternal(pushRequest.requestModel, pushRequest.loadingType, pushRequest.explicitInject, pushRequest.restrictToOne, pushRequest.onComplete, true);
                // Waits one frame after each push before checking the busy state again.
                yield return null;
            }
            // Cleared only once the queue is empty, which lets the next QueuePush start a new
            // routine.
            runningPushQueueRoutine = false;
        }

        /// <summary>
        /// adds the popup to the registry if not already available in it
        /// </summary>
        /// <param name="popupName"></param>
        private void RegisterPopupLoad(string popupName)
        {
            // Keeps names unique so UnloadAllPopups visits each prefab once.
            if (!loadedPopup.Contains(popupName))
            {
                loadedPopup.Add(popupName);
            }
        }

        /// <summary>
        /// unloads all the registered popups
        /// loop through all the entries in loadedPopup list and unloads prefab if its loaded
        /// </summary>
        public void UnloadAllPopups()
        {
            var itemToProcess = string.Empty;
            // Names stay in loadedPopup after unloading, so a later call checks them again and
            // skips those no longer loaded.
            for (int i = 0; i < loadedPopup.Count; i++)
            {
                itemToProcess = loadedPopup[i];
                if (ResourceLoaderController.instance.IsResourceLoaded(itemToProcess, ResourceType.Prefab))
                {
                    ResourceLoaderController.instance.UnloadPrefab(itemToProcess);
                }
            }
        }

        private PopupResponseModel currentPopupResponse;
        private string processingPopupName;
        private bool isProcessingLastPopupRequest;
        private bool injectWhenReady;

        private PopupOperation currentPopupOperation;

        /// <summary>
        /// Set by PreRequestSetup and not cleared when a request finishes, so it stays until the
        /// next request replaces it.
        /// </summary>
        private Action<BridaFen.MVP.Popups.Messages.PopupResponseModel> requestFinishedCallback;

        private Queue<PopupPushRequest> pushRequestQueue = new Queue<PopupPushRequest>();
        private bool runningPushQueueRoutine;
        private ILoadingService _loadingService;
        private CoroutineFactory _routineRunner;
        /// <summary>
        /// Loading type of the current request, reused to stop the same loading that
        /// PreRequestSetup started.
        /// </summary>
        private LoadingType loadingType;
        private List<string> loadedPopup = new List<string>();
    }
}

#endregion //PULSE
