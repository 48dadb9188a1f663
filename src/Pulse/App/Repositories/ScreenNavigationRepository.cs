/*
 * Drives scene navigation on top of the singleton SceneSystemController stack through push, pop,
 * pop-until, queued pushes and preloading of persistent scenes, with at most one request in flight
 * at a time. Each operation first saves per-request state: the operation kind, the previous
 * controller, a completion callback and the loading type. It then starts a loading indicator, gets
 * a SceneResponseModel from the scene system and subscribes HandleSceneRequestEvents to it. As the
 * response moves through its states, the handlers flag the new controller, send Hide to the
 * previous root, record navigation analytics and run LoadScene. LoadScene ends in
 * HandleSceneRequestFinished, which resets the state and either runs the stored callback or
 * notifies external listeners and stops loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BridaFen.Common.Singleton;
using BridaFen.Pulse.App;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Infrastructure.Services.Analytics;
using BridaFen.MVP.Popups;
using BridaFen.MVP.Scenes;
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using UnityEngine;
using BridaFen.Pulse.App.Common.Services;


namespace BridaFen.Pulse.App.Repositories {
  
  /// <summary>
  /// Keeps its own list of started loading types so that its start and stop calls to the loading
  /// service can be paired in first-in, first-out order.
  /// </summary>
  public class ScreenNavigationRepository: IScreenNavigationRepository{
    private const string kNavigationLogTag = "Navi";
    /// <summary>
    /// Method name that HandleNewSceneLoaded sends with SendMessage to the previous scene's root
    /// object.
    /// </summary>
    private const string kHideSceneFunction = "Hide";
    /// <summary>
    /// Holds the arguments of a QueuePush call until PushQueueRoutine can issue the push at a
    /// moment when no other request is in flight.
    /// </summary>
    private class PushRequest {
      public ISceneRequestModel requestModel;
      public LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay;
      public bool reload;
      public Action onComplete;

      public PushRequest( ISceneRequestModel requestModel, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay, bool reload = false, Action onComplete = null ) {
        this.requestModel = requestModel;
        this.loadingType = loadingType;
        this.reload = reload;
        this.onComplete = onComplete;
      }
    }

    // Processing request info //
    private SceneResponseModel currentSceneRequestModel;
    /// <summary>
    /// Controller that was current when the request started. It has its resources cleaned and
    /// receives Hide, and it is nulled once hidden or when the request finishes.
    /// </summary>
    private ISceneController lastSceneController;
    /// <summary>
    /// Set when a request starts. It decides PushingToThisScene, which scene counts as the
    /// analytics source, and whether Hide is skipped (PopUntil).
    /// </summary>
    private SceneOperation currentSceneOperation = SceneOperation.None;
    // "scene name" that is currently being pushed //
    private string processingSceneName;
    /// <summary>
    /// True while a navigation controller handles the back action itself. IsProcessingRequest
    /// treats this as a request in flight until HandleSceneRequestFinished clears it.
    /// </summary>
    private bool processingBackButton;
    /// <summary>
    /// False for the intermediate persistent-scene pushes and for the PopUntil step of
    /// PopUntilAndPush. In those cases LoadScene skips the controller's Load coroutine.
    /// </summary>
    private bool isProcessingLastSceneRequest;
    /// <summary>
    /// Per-request completion callback. When it is set, HandleSceneRequestFinished runs it instead
    /// of notifying external listeners and stopping loading.
    /// </summary>
    private Action requestFinishedCallback;
    /// <summary>
    /// Listeners added through SubscribeOnSceneEvent with RequestFinished. They are called with the
    /// current controller after a request that has no per-request callback.
    /// </summary>
    private List<Action<ISceneController>> requestFinishedExternalCallbacks = new List<Action<ISceneController>>();
    /// <summary>
    /// If this is None and no callback is stored, HandleSceneRequestFinished neither notifies
    /// listeners nor stops loading.
    /// </summary>
    private LoadingType currentLoadingType = LoadingType.None;
    /// <summary>
    /// Kept so that ForceFinishSceneRequest can stop a load that is still running.
    /// </summary>
    private Coroutine loadSceneCoroutine;
    /// <summary>
    /// Keeps QueuePush from starting a second queue coroutine while one is already draining the
    /// queue.
    /// </summary>
    private bool runningPushQueueRoutine;
    /// <summary>
    /// True from the start of LoadPersistingScenesAndPush until the persistent list is used up.
    /// Each initializing navigation controller copies it into CachingThisScene.
    /// </summary>
    private bool loadingPersistentScenes;

    private Queue<PushRequest> pushRequestQueue = new Queue<PushRequest>();

    private CoroutineFactory _routineRunner;
    private ILoadingService _loadingService;
    private ISceneRequestService _sceneRequestService;
    private BridaFen.Infrastructure.ErrorReporter.Services.IErrorReporterService _reporterService;
    private IAnalyticsService _analyticsService;
    /// <summary>
    /// Loading types started through StartLoading, oldest first. StopLoading removes from the
    /// front, and a non-empty list is also required before a stored request callback runs.
    /// </summary>
    private List<LoadingType> loadingTypes = new List<LoadingType>();

    public ScreenNavigationRepository(
        CoroutineFactory routineRunner,
        ILoadingService loadingService,
        ISceneRequestService sceneRequestService,
        BridaFen.Infrastructure.ErrorReporter.Services.IErrorReporterService reporterService,
        IAnalyticsService analyticsService
        ) {
      _routineRunner = routineRunner;
      _loadingService = loadingService;
      _sceneRequestService = sceneRequestService;
      _analyticsService = analyticsService;
      _reporterService = reporterService;

      // When the loading service closes every loading, the local record is emptied too, so later
      // StopLoading calls do not stop loadings that are already closed.
      _loadingService.OnCloseAll += OnCloseAllLoadings;

      // Sets a static flag, so constructing this repository changes it for every
      // SceneSystemContentView.
      SceneSystemContentView.ChangeCanvasCameraOnLoad = false;
    }

    /// <summary>
    /// Gets a value indicating whether this <see cref="BridaFen.Pulse.App.Repositories.ScreenNavigationRepository"/> is processing request.
    /// </summary>
    /// <value><c>true</c> if is processing request; otherwise, <c>false</c>.</value>
    public bool IsProcessingRequest {
      // A request counts as in flight while a response model is attached or a controller is still
      // handling back. Every public operation except QueuePush refuses to start while this is
      // true.
      get { return processingBackButton || currentSceneRequestModel != null; }
    }


    /// <summary>
    /// Gets the current scene name.
    /// </summary>
    public string CurrentScene {
      get { return SingletonUnit<SceneSystemController>.instance.CurrentScene; }
    }

    /// <summary>
    /// Gets the current scene controller.
    /// </summary>
    public ISceneController CurrentSceneController {
      get { return SingletonUnit<SceneSystemController>.instance.CurrentController; }
    }

    /// <summary>
    /// Determines whether the scene named <paramref name="sceneName"/> is the current scene.
    /// </summary>
    /// <returns><c>true</c> if is current scene the specified sceneName; otherwise, <c>false</c>.</returns>
    /// <param name="sceneName">Scene name.</param>
    public bool IsCurrentScene( string sceneName ) {
      return sceneName == SingletonUnit<SceneSystemController>.instance.CurrentScene;
    }

    /// <summary>
    /// Predicate to evaluate if a scene is in the stack.
    /// </summary>
    /// <param name="sceneName">Name of the scene to be evaluated.</param>
    public bool IsSceneInStack( string sceneName ) {
      return SingletonUnit<SceneSystemController>.instance.Model.ContainsScene(sceneName);
    }

    /// <summary>
    /// Gets the name of the last scene.
    /// </summary>
    /// <value>The name of the last scene.</value>
    string LastSceneName {
      get {
        // Returns the name of the entry just below the top of the stack. For example, with the
        // stack [Home, Shop, Cart] the count is 3 and index 1 gives "Shop".
        List<RequestPair> scenes = SingletonUnit<SceneSystemController>.instance.Model.GetAsList();

        // A stack with fewer than two entries has no scene below the top, so an empty string is
        // returned.
        if( scenes == null || scenes.Count < 2 ) {
          return string.Empty;
        }
        RequestPair lastScenePair = scenes[scenes.Count - 2];

        if( lastScenePair == null ) {
          return string.Empty;
        }
        return lastScenePair.Request.SceneName;
      }
    }

    bool HasToPersist( string sceneName ) {
      return SceneNames.HasToPersist(sceneName);
    }

    /// <summary>
    /// Push the specified scene named <paramref name="requestModel"/>.
    /// </summary>
    /// <returns>the request model object.</returns>
    /// <param name="requestModel">Request model.</param>
    SceneResponseModel Push( ISceneRequestModel requestModel, bool forced, bool isLastRequest, LoadingType loadingType, bool reload, Action onComplete, bool cleanResources = true ) {
      SendReport(() => {
        _reporterService.ReportMessage(">>Pushing " + requestModel.SceneName);
      });
      if( forced ) {
        // Clears the in-flight state and the scene system, so the busy check below passes.
        ForceFinishSceneRequest();
      }
      // See if is processing any other scene request //
      if( IsProcessingRequest ) {
        NavigationLog("currently processing scene request [{0}] ignoring push request [{1}].", processingSceneName, requestModel.SceneName);
        return null;
      }
      if( IsCurrentScene(requestModel.SceneName) ) {
        if( reload ) {
          NavigationLog("reloading scene [{0}] it is the current scene already.", requestModel.SceneName);
          // A reload of the current scene is done as a Pop with the given loading type. The
          // onComplete callback is not stored on this path.
          return Pop(loadingType);
        } else {
          NavigationLog("ignoring extra push [{0}] is the current scene already.", requestModel.SceneName);
        }
        return null;
      }
      // Save push state //
      currentLoadingType = loadingType;
      // Adds an entry to loadingTypes that must later be balanced, either by StopLoading or by the
      // removal in HandleSceneRequestFinished.
      StartLoading(loadingType);
      requestFinishedCallback = onComplete;
      isProcessingLastSceneRequest = isLastRequest;
      currentSceneOperation = SceneOperation.Push;
      // Captured before the scene system push changes CurrentController. It is the controller that
      // gets cleaned and hidden.
      lastSceneController = SingletonUnit<SceneSystemController>.instance.CurrentController;
      if(cleanResources){
        CleanLastSceneResources();
      }
      processingSceneName = requestModel.SceneName;
      // If the scene system returns null, ProcessSceneRequest clears the in-flight state.
      currentSceneRequestModel = SingletonUnit<SceneSystemController>.instance.Push(requestModel);
      ProcessSceneRequest(currentSceneRequestModel);
      return currentSceneRequestModel;
    }

    public SceneResponseModel ForcePush(ISceneRequestModel requestModel, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay, bool reload = false, Action onComplete = null){
      // Forced and treated as the last request, so any current request is abandoned and the
      // target's Load runs.
      return Push(requestModel, true, true, loadingType, reload, onComplete);
    }

    public SceneResponseModel Push(ISceneRequestModel requestModel, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay, bool reload = false, Action onComplete = null, bool cleanResources = true){
      // Never forced, and always treated as the last request, so the target controller's Load
      // coroutine runs.
      return Push(requestModel, false, true, loadingType, reload, onComplete, cleanResources);
    }

    /// <summary>
    /// Starts a service-level loading that is not recorded in loadingTypes and locks it for the
    /// whole sequence. The list from SceneNames is used up in place by the recursive overload. The
    /// final callback stops this loading and closes all loadings.
    /// </summary>
    public void LoadPersistingScenesAndPush(ISceneRequestModel requestModel,  LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay, bool reload = false, Action onComplete = null){
      loadingPersistentScenes = true;
      currentLoadingType = loadingType;
      _loadingService.StartLoading(loadingType);
      _loadingService.LockLoading(true);
      var toBeLoaded = SceneNames.GetPersistingScenes();
      LoadPersistingScenesAndPush(requestModel, loadingType, reload, toBeLoaded, () => {
        _loadingService.StopLoading(loadingType);
        _loadingService.CloseAll();
        if (onComplete != null)
          onComplete();
      });
    }

    /// <summary>
    /// Each step removes the head of the list. If the head equals the target it is skipped, so the
    /// target is pushed last with its own reload flag. For example, with [A, B] and target B: A is
    /// pushed as a non-last request; on completion the list is [B], B is skipped, and the empty
    /// list pushes B.
    /// </summary>
    void LoadPersistingScenesAndPush(ISceneRequestModel requestModel,  LoadingType loadingType, bool reload, List<string> scenes, Action onComplete){
      if (scenes.Count == 0){
        loadingPersistentScenes = false;
            // Base case. Clearing loadingPersistentScenes first means the target is initialized
            // with CachingThisScene false.
            Push(requestModel, false, true, loadingType, reload, () => {
              if (onComplete != null)
                onComplete();
              _loadingService.LockLoading(false);
                DispatchExternalRequestFinishedCallbacks(SingletonUnit<SceneSystemController>.instance.CurrentController);
              _loadingService.StopLoading(loadingType, LoadingSystemType.All);
        }, true);
        return;
      }
      var sceneName = scenes[0];
      scenes.RemoveAt(0);
      if(sceneName == requestModel.SceneName){
        LoadPersistingScenesAndPush(requestModel, loadingType, reload, scenes, onComplete);
        return;
      }
      // Intermediate pushes pass isLastRequest false, so LoadScene skips their Load coroutine. The
      // callback stops the service loading that Push started, because HandleSceneRequestFinished
      // only removes the list entry when a callback exists.
      Push(GetPersistentSceneRequestModel(sceneName), false, false, loadingType, false, () => {
        _loadingService.StopLoading(loadingType);
        LoadPersistingScenesAndPush(requestModel, loadingType, reload, scenes, onComplete);
      }, true);
    }

    public ISceneRequestModel GetPersistentSceneRequestModel(string name){
      // Builds a push request carrying the parameters that SceneNames configures for that scene.
      var reqModel = _sceneRequestService.BuildSceneRequestModel<SceneRequestModel>(name, SceneRequestType.Push, SceneNames.GetParametersForScene(name));
      return reqModel;
    }

    public void QueuePush(ISceneRequestModel requestModel, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay, bool reload = false, Action onComplete = null) {
      PushRequest request = new PushRequest( requestModel, loadingType, reload, onComplete );
      pushRequestQueue.Enqueue(request);
      // Only one coroutine drains the queue. Later requests are picked up by the running loop.
      if( !runningPushQueueRoutine ) {
        _routineRunner.StartCoroutine(PushQueueRoutine());
      }
    }

    IEnumerator PushQueueRoutine() {
      runningPushQueueRoutine = true;
      while( pushRequestQueue.Count > 0 ) {
        // Polls once per frame until no request is in flight, then dequeues.
        while( IsProcessingRequest ) {
          yield return null;
        }
        //Pop one out
        PushRequest pushRequest = pushRequestQueue.Dequeue();
        //Process the push request
        Push(
            pushRequest.requestModel,
            pushRequest.loadingType,
            pushRequest.reload,
            () => {  // Callback
          // Stops the service loading that Push started. If Push ignores the request, for example
          // because the scene is already current, this callback never runs and the request is
          // dropped.
          _loadingService.StopLoading(pushRequest.loadingType);
          if( pushRequest.onComplete != null ) {
            pushRequest.onComplete();
          }
        }
            );
        // Waits one frame so that the next iteration rechecks IsProcessingRequest after the new
        // push has registered.
        yield return null;
      }
      runningPushQueueRoutine = false;
      yield break;
    }

    /// <summary>
    /// Pops the last scene in the stack.
    /// </summary>
    /// <returns>The last scene controller;</returns>
    public SceneResponseModel PopScene(LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay) {
      // See if is processing any other scene request //
      if( IsProcessingRequest ) {
        NavigationLog("currently processing scene request [{0}] ignoring pop request", processingSceneName);
        return null;
      }
      // Unlike Pop, this does not close popups first. It needs at least two scenes so that one
      // remains after the pop.
      if( SingletonUnit<SceneSystemController>.instance.SceneCount <= 1 ) {
        NavigationLog("ignoring pop, no valid scene to pop to in stack.");
        return null;
      }
      return FinishPop(loadingType);
    }

    public SceneResponseModel Pop(LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay) {
      // See if is processing any other scene request //
      if( IsProcessingRequest ) {
        NavigationLog("currently processing scene request [{0}] ignoring pop request", processingSceneName);
        return null;
      }
      //first check for and close any popup.
      if(SingletonUnit<PopupSystemController>.instance.Model != null){
        if(SingletonUnit<PopupSystemController>.instance.PopupCount > 0){
          var popupController = SingletonUnit<PopupSystemController>.instance.Peek();
          NavigationLog("popping popup [{0}].", popupController.PopupName);
          popupController.Close();
          return null;
        }
      }

      if( SingletonUnit<SceneSystemController>.instance.SceneCount <= 1 ) {
        NavigationLog("ignoring pop, no valid scene to pop to in stack.");
        return null;
      }
      return FinishPop(loadingType);
    }

    /// <summary>
    /// Clears the callback, so when a pop finishes HandleSceneRequestFinished takes the path that
    /// notifies listeners and stops loading.
    /// </summary>
    private SceneResponseModel FinishPop(LoadingType loadingType){
      // Save pop state //
      requestFinishedCallback = null;
      isProcessingLastSceneRequest = true;
      currentSceneOperation = SceneOperation.Pop;
      lastSceneController = SingletonUnit<SceneSystemController>.instance.CurrentController;
      // Holds the scene being left, which the analytics use as the source scene for pops.
      processingSceneName = SingletonUnit<SceneSystemController>.instance.CurrentController.SceneName;
      // Check for Controller Back process
      INavigationSceneController navSceneController = lastSceneController as INavigationSceneController;
      if( navSceneController != null ) {
        // HandleSceneRequestFinished is passed in so that the controller can end the request,
        // which clears processingBackButton. Loading has not started on this path.
        processingBackButton = navSceneController.HandleBackButton(HandleSceneRequestFinished);
        if( processingBackButton ) {
          // Back handled, return
          return null;
        }
        // A None or default spinner loading type is replaced by the controller's PopLoadingType.
        // For example, Pop() with the default type on a controller whose PopLoadingType is X uses
        // X.
        if( loadingType == LoadingType.None ||
            loadingType == LoadingType.TimeBasedSpinnerOverlay ) {
          // Override the loading type with the navigation controller pop loading type
          loadingType = navSceneController.PopLoadingType;
        }
      }
      // Standard Pop //
      CleanLastSceneResources();
      currentLoadingType = loadingType;
      StartLoading(loadingType);
      currentSceneRequestModel = SingletonUnit<SceneSystemController>.instance.Pop();
      ProcessSceneRequest(currentSceneRequestModel);
      return currentSceneRequestModel;
    }

    public SceneResponseModel PopUntil(string sceneName, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay) {
      // Treated as the last request with no callback, so listeners are notified when it finishes.
      return PopUntil(sceneName, loadingType, true, null);
    }

    /// <summary>
    /// Saves the same state as Push, but processingSceneName is the scene being left, for the
    /// analytics.
    /// </summary>
    private SceneResponseModel PopUntil(string sceneName, LoadingType loadingType, bool lastRequest, Action onComplete = null) {
      // See if is processing any other scene request //
      if( IsProcessingRequest ) {
        NavigationLog("currently processing scene request [{0}] ignoring pop untill [{1}] request.", processingSceneName, sceneName);
        return null;
      }
      // Save push state //
      currentLoadingType = loadingType;
      StartLoading(loadingType);
      requestFinishedCallback = onComplete;
      isProcessingLastSceneRequest = lastRequest;
      currentSceneOperation = SceneOperation.PopUntil;
      lastSceneController = SingletonUnit<SceneSystemController>.instance.CurrentController;
      CleanLastSceneResources();
      processingSceneName = SingletonUnit<SceneSystemController>.instance.CurrentController.SceneName;
      // Do pop operation //
      currentSceneRequestModel = SingletonUnit<SceneSystemController>.instance.PopUntil(sceneName);
      ProcessSceneRequest(currentSceneRequestModel);
      return currentSceneRequestModel;
    }

    public SceneResponseModel PopUntilAndPush(string popUntilSceneName, ISceneRequestModel pushRequestModel, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay) {
      // An outer loading covers both steps. In total there are three starts: this one, the one in
      // PopUntil and the one in Push. The three StopLoading calls in the callbacks balance them.
      _loadingService.StartLoading(loadingType);
      // The PopUntil step is not the last request, so the intermediate scene's Load is skipped.
      // The returned response belongs to the PopUntil, not to the push.
      var request = PopUntil(popUntilSceneName, loadingType, false, () => {

        _loadingService.StopLoading(loadingType);

        Push(pushRequestModel, loadingType, false, 
             () => {
               _loadingService.StopLoading(loadingType);  //This is the loading that started in push
               _loadingService.StopLoading(loadingType);  //This is the loading that started in pop until and push
             }, true);
      });
      return request;
    }


    public SceneResponseModel ChangeScene(ISceneRequestModel pushRequestModel, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay) {
      // Pops back to the entry below the top and then pushes, which replaces the top scene.
      return PopUntilAndPush(LastSceneName, pushRequestModel, loadingType);
    }

    /// <summary>
    /// Subscribes the on scene event.
    /// </summary>
    /// <param name="operation">Operation.</param>
    /// <param name="action">Action.</param>
    public void SubscribeOnSceneEvent( SceneOperation operation, Action<ISceneController> action ) {
      // RequestFinished listeners are kept locally. The other operations are forwarded to the
      // scene system's events, and any other value is ignored.
      switch( operation ) {
        case SceneOperation.Load: {
            SingletonUnit<SceneSystemController>.instance.Events.SubscribeOnLoad(action);
          }
          break;
        case SceneOperation.Push: {
            SingletonUnit<SceneSystemController>.instance.Events.SubscribeOnPush(action);
          }
          break;
        case SceneOperation.Pop: {
            SingletonUnit<SceneSystemController>.instance.Events.SubscribeOnPop(action);
          }
          break;
        case SceneOperation.Reload: {
            SingletonUnit<SceneSystemController>.instance.Events.SubscribeOnReload(action);
          } break;
        case SceneOperation.RequestFinished: {
            AddExternalRequestFinishedCallback(action);
          }
          break;
      }
    }

    /// <summary>
    /// Unsubscribes the on scene event.
    /// </summary>
    /// <param name="operation">Operation.</param>
    /// <param name="action">Action.</param>
    public void UnsubscribeOnSceneEvent( SceneOperation operation, Action<ISceneController> action ) {
      // Mirrors SubscribeOnSceneEvent, with the same routing for each operation.
      switch( operation ) {
        case SceneOperation.Load: {
            SingletonUnit<SceneSystemController>.instance.Events.UnsubscribeOnLoad(action);
          } break;
        case SceneOperation.Push: {
            SingletonUnit<SceneSystemController>.instance.Events.UnsubscribeOnPush(action);
          } break;
        case SceneOperation.Pop: {
            SingletonUnit<SceneSystemController>.instance.Events.UnsubscribeOnPop(action);
          } break;
        case SceneOperation.Reload: {
            SingletonUnit<SceneSystemController>.instance.Events.UnsubscribeOnReload(action);
          } break;
        case SceneOperation.RequestFinished: {
            RemoveExternalRequestFinishedCallback(action);
          } break;
      }
    }

    void AddExternalRequestFinishedCallback( Action<ISceneController> action ) {
      // Duplicates are ignored, so a listener runs only once per dispatch.
      if( requestFinishedExternalCallbacks.Contains(action) ) {
        return;
      }
      requestFinishedExternalCallbacks.Add(action);
    }
    void RemoveExternalRequestFinishedCallback( Action<ISceneController> action ) {
      if( !requestFinishedExternalCallbacks.Contains(action) ) {
        return;
      }
      requestFinishedExternalCallbacks.Remove(action);
    }
    void DispatchExternalRequestFinishedCallbacks( ISceneController controller ) {
      if( controller != null ) {
        NavigationLog("request finished current controller = [{0}]", controller.SceneName);
      }
      // Iterates over a snapshot, so a listener can unsubscribe during dispatch. A null controller
      // is still passed to the listeners.
      var callbacks = requestFinishedExternalCallbacks.ToArray();
      foreach( var item in callbacks ) {
        if( item != null ) {
          item(controller);
        }
      }
    }

    /// <summary>
    /// Processes a scene request.
    /// </summary>
    /// <param name="requestModel">Request model.</param>
    void ProcessSceneRequest( SceneResponseModel requestModel ) {
      // A null response means that nothing started. Clearing both fields makes IsProcessingRequest
      // false again. Every caller passes currentSceneRequestModel.
      if( requestModel == null ) {
        lastSceneController = null;
        currentSceneRequestModel = null;
        return;
      }
      currentSceneRequestModel.Subscribe(HandleSceneRequestEvents);
    }

    /// <summary>
    /// Handles the scene request events.
    /// </summary>
    /// <param name="sceneRequestModel">Scene request model.</param>
    void HandleSceneRequestEvents( SceneResponseModel sceneRequestModel ) {
      NavigationLog("current scene response state = {0}, scene name = {1}", sceneRequestModel.CurrentState, sceneRequestModel.Controller != null ? sceneRequestModel.Controller.SceneName : "null");
      // The states are checked independently. Loaded sends Hide, Error finishes the request,
      // Initializing sets flags, and a finished response runs analytics, persistence and
      // LoadScene.
      if( sceneRequestModel.CurrentState == SceneResponseState.Loaded ) {
        HandleNewSceneLoaded();
      }
      if( sceneRequestModel.CurrentState == SceneResponseState.Error ) {
        HandleSceneRequestFinished();
      }
      if( sceneRequestModel.CurrentState == SceneResponseState.Initializing ) {

        HandleSceneRequestInitializing(sceneRequestModel.Controller);

      } else if( sceneRequestModel.isFinish ) {
        // For pops the source is the scene that was left. For a push it is the entry below the new
        // top.
        string lastSceneName = (currentSceneOperation == SceneOperation.Pop || currentSceneOperation == SceneOperation.PopUntil) ? processingSceneName : LastSceneName;
        string targetSceneName = sceneRequestModel.Controller.SceneName;
        SendReport(() => {
          SendNavAnalytics(lastSceneName, targetSceneName);
        });

        // Scenes listed by SceneNames as persistent are marked on their controller.
        if( HasToPersist(targetSceneName) ) {
          sceneRequestModel.Controller.SetPersistent(true);
        }

        // Stored so that a forced push can stop it.
        loadSceneCoroutine = _routineRunner.StartCoroutine(LoadScene(sceneRequestModel.Controller));
      }
    }

    IEnumerator LoadScene( ISceneController sceneController ) {
      // A missing controller, or one that is not a navigation controller, finishes the request at
      // once.
      if( sceneController == null ) {
        HandleSceneRequestFinished();
        yield break;
      }
      string sceneName = sceneController.SceneName;
      INavigationSceneController navSceneController = sceneController as INavigationSceneController;
      if( navSceneController == null ) {
        HandleSceneRequestFinished();
        yield break;
      }
      // Check for last scene only
      if( isProcessingLastSceneRequest ) {
        NavigationLog("Loading Scene [{0}]", sceneName);
        yield return _routineRunner.StartCoroutine(navSceneController.Load());
        NavigationLog("Finished Loading Scene [{0}]", sceneName);
      }
      loadSceneCoroutine = null;
      HandleSceneRequestFinished();
      yield break;
    }

    /// <summary>
    /// Stops the coroutine, detaches the handler, resets the fields, clears the scene system and
    /// stops one recorded loading. requestFinishedCallback is left as it is, and Push overwrites it
    /// afterwards.
    /// </summary>
    void ForceFinishSceneRequest() {
      if( loadSceneCoroutine != null ) {
        _routineRunner.StopCoroutine(loadSceneCoroutine);
        loadSceneCoroutine = null;
      }
      if( currentSceneRequestModel != null ) {
        currentSceneRequestModel.Unsubscribe(HandleSceneRequestEvents);
      }
      currentSceneRequestModel = null;
      currentSceneOperation = SceneOperation.None;
      lastSceneController = null;
      processingSceneName = string.Empty;
      processingBackButton = false;
      // Clear navigation pool
      SingletonUnit<SceneSystemController>.instance.Clear();
      // Check if are loading mode //
      StopLoading();
    }

    void HandleSceneRequestInitializing( ISceneController sceneController ) {
      INavigationSceneController navSceneController = sceneController as INavigationSceneController;
      if( navSceneController != null ) {
        // PushingToThisScene starts as true and is set to false only for Pop and PopUntil.
        navSceneController.CachingThisScene = loadingPersistentScenes;
        navSceneController.PushingToThisScene = true;
        switch( currentSceneOperation ) {
          case SceneOperation.Pop:
          case SceneOperation.PopUntil: {
              navSceneController.PushingToThisScene = false;
            }
            break;
          case SceneOperation.Push: {
              navSceneController.PushingToThisScene = true;
            }
            break;
        }
      }
    }

    /// <summary>
    /// Resets the request state first. With a callback stored, the callback runs only if
    /// loadingTypes is not empty, and the oldest entry is then removed without stopping the service
    /// loading. Without a callback, listeners are notified and one loading is stopped, unless
    /// currentLoadingType is None.
    /// </summary>
    void HandleSceneRequestFinished() {
      if( currentSceneRequestModel != null ) {
        currentSceneRequestModel.Unsubscribe(HandleSceneRequestEvents);
        currentSceneRequestModel = null;
      }
      currentSceneOperation = SceneOperation.None;
      lastSceneController = null;
      processingSceneName = string.Empty;
      processingBackButton = false;
      if( requestFinishedCallback != null ) {
        if( loadingTypes.Count > 0 ) {
          requestFinishedCallback();
          // Checked again because the callback may empty the list, for example through
          // OnCloseAllLoadings.
          if (loadingTypes.Count > 0)
            loadingTypes.RemoveAt(0);
        }
      } else if( currentLoadingType != LoadingType.None ) {
        DispatchExternalRequestFinishedCallbacks(SingletonUnit<SceneSystemController>.instance.CurrentController);
        StopLoading();
      }
    }

    void HandleNewSceneLoaded() {
      // Check for PopUntil handler to clean the last controller method //
      if( currentSceneOperation == SceneOperation.PopUntil ) {
        lastSceneController = null;
        return;
      }
      // Check for valid last scene controller to send hide message //
      if( lastSceneController == null || lastSceneController.Root == null ) {
        NavigationLog("last scene controller null, no need to hide");
        return;
      }
      // Call OnHide on last scene controller to handle the exit or hide animations //
      lastSceneController.Root.SendMessage(kHideSceneFunction, SendMessageOptions.DontRequireReceiver);
      lastSceneController = null;
    }

    //--------------- Tools functions ---------------//

    void NavigationLog( string log, params object[] args ) {
    }

    /// <summary>
    /// Empty names are reported as "none". For example, a first push with no scene below it reports
    /// "none" as the source.
    /// </summary>
    void SendNavAnalytics( string currentScene, string targetScene ) {
      string from_scene = currentScene == string.Empty ? "none" : currentScene;
      string to_scene = targetScene == string.Empty ? "none" : targetScene;
      _analyticsService.SendAnalyticsNav("COREGAME", "NAV", from_scene, to_scene);
    }


    void SendReport(Action sendReportAction) {
      // Runs the action synchronously.
      sendReportAction();
    }

    /// <summary>
    /// Only navigation controllers have resources cleaned. A null controller is skipped.
    /// </summary>
    void CleanLastSceneResources() {
      if( lastSceneController != null ) {
        INavigationSceneController navController = lastSceneController as INavigationSceneController;
        if( navController != null ) {
          navController.CleanResources();
        }
      }
    }
    /// <summary>
    /// Yielding 0 delays the action by one frame when this is started as a coroutine.
    /// </summary>
    IEnumerator SendReportCoroutine(Action sendReportAction) {
      yield return 0;
      sendReportAction();
    }
    void StartLoading(LoadingType loadingType) {
      // Records the loading type and starts it. Stops happen in start order: if A and then B are
      // started, StopLoading stops A first.
      loadingTypes.Add(loadingType);
      _loadingService.StartLoading(loadingType);
    }
    void StopLoading() {
      if (loadingTypes.Count > 0) {
        _loadingService.StopLoading(loadingTypes[0]);
        loadingTypes.RemoveAt(0);
      }
    }

    void OnCloseAllLoadings() {
      // The service has closed everything, so the recorded entries no longer match any loading.
      loadingTypes.Clear();
    }

  }
}
