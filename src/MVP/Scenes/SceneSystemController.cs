using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BridaFen.Common.Singleton;
using BridaFen.MVP.ResourceLoader;
using BridaFen.MVP.ResourceLoader.Messages;
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;

namespace BridaFen.MVP.Scenes
{
	/// <summary>
	/// Singleton that queues scene requests and runs them one at a time: a push loads the scene by
	/// name, applies the request's action to the scenes already open and hands the request to the
	/// new scene's controller; a pop leaves scenes until the target is on top, loading it again
	/// if it was destroyed. Every request answers through its response model.
	/// </summary>
	public class SceneSystemController : SingletonUnit<SceneSystemController>
	{
		private Queue<RequestPair> _requestQueue = new Queue<RequestPair>();
		private SceneSystemModel _model;
		private SceneEventController _events;
		private bool _processing;

		//////////////////////////////////////////////////
		#region Properties

		public SceneSystemModel Model
		{
			get
			{
				if (_model == null)
					_model = gameObject.AddComponent<SceneSystemModel>();

				return _model;
			}
		}

		public ISceneEventController Events
		{
			get
			{
				return EventController;
			}
		}

		private SceneEventController EventController
		{
			get
			{
				if (_events == null)
					_events = gameObject.AddComponent<SceneEventController>();

				return _events;
			}
		}

		public int SceneCount
		{
			get
			{
				return Model.Count;
			}
		}

		public string CurrentScene
		{
			get
			{
				return Model.CurrentScene;
			}
		}

		public ISceneController CurrentController
		{
			get
			{
				RequestPair current = Model.Peek();

				if (current == null || !IsAlive(current.Controller))
					return null;

				return current.Controller;
			}
		}
		#endregion

		//////////////////////////////////////////////////
		#region Control

		/// <summary>
		/// A request without a scene name is answered at once and never queued.
		/// </summary>
		public SceneResponseModel Push(ISceneRequestModel request)
		{
			if (request == null)
				return new SceneResponseModel(SceneResponseState.NullRequest, "Null Request");

			if (string.IsNullOrEmpty(request.SceneName))
				return new SceneResponseModel(SceneResponseState.UnknownScene, "Unknown Scene Name [null]");

			return Enqueue(request);
		}

		/// <summary>
		/// Goes back to the scene under the current one.
		/// </summary>
		public SceneResponseModel Pop()
		{
			List<RequestPair> scenes = Model.GetAsList();
			string target = scenes.Count >= 2 ? scenes[scenes.Count - 2].Request.SceneName : string.Empty;

			return Enqueue(new SceneRequestModel(target, SceneRequestType.Pop));
		}

		/// <summary>
		/// Leaves scenes until the named one is current; a name not in the history is answered
		/// with UnknownScene.
		/// </summary>
		public SceneResponseModel PopUntil(string sceneName)
		{
			return Enqueue(new SceneRequestModel(sceneName, SceneRequestType.PopUntil));
		}

		/// <summary>
		/// Runs the current scene's Reload.
		/// </summary>
		public void Reload()
		{
			ISceneController controller = CurrentController;

			if (controller == null)
				return;

			controller.Reload();
			EventController.RaiseOnReload(controller);
		}

		/// <summary>
		/// Drops every queued request, stops the one in progress and destroys every scene in the
		/// history.
		/// </summary>
		public void Clear()
		{
			StopAllCoroutines();
			_requestQueue.Clear();
			_processing = false;

			List<RequestPair> scenes = Model.GetAsList();

			for (int i = scenes.Count - 1; i >= 0; i--)
				DestroyScene(scenes[i], true);

			Model.Clear();
		}

		private SceneResponseModel Enqueue(ISceneRequestModel request)
		{
			RequestPair pair = new RequestPair();
			pair.Request = request;
			pair.Response = new SceneResponseModel(SceneResponseState.Acknowledge);

			_requestQueue.Enqueue(pair);
			EventController.RaiseOnRequestStart(request);

			return pair.Response;
		}

		/// <summary>
		/// A request starts only after the previous one has finished.
		/// </summary>
		private void Update()
		{
			if (_processing || _requestQueue.Count <= 0)
				return;

			StartCoroutine(ProcessRequest(_requestQueue.Dequeue()));
		}

		private IEnumerator ProcessRequest(RequestPair pair)
		{
			_processing = true;

			switch (pair.Request.RequestType)
			{
				case SceneRequestType.Pop:
				case SceneRequestType.PopUntil:
					yield return StartCoroutine(ProcessPop(pair));
					break;

				default:
					yield return StartCoroutine(ProcessPush(pair));
					break;
			}

			_processing = false;
			EventController.RaiseOnRequestFinish(pair.Request);
		}
		#endregion

		//////////////////////////////////////////////////
		#region Push

		private IEnumerator ProcessPush(RequestPair pair)
		{
			ISceneRequestModel request = pair.Request;
			SceneResponseModel response = pair.Response;
			string previousScene = CurrentScene;

			response.Update(SceneResponseState.Loading);

			LoadResponse loadResponse = ResourceLoaderController.instance.LoadScene(request.SceneName);

			while (!loadResponse.IsDone)
				yield return null;

			GameObject root = loadResponse.Content as GameObject;

			if (root == null || (loadResponse.CurrentState != LoadState.Loaded && loadResponse.CurrentState != LoadState.AlreadyLoaded))
			{
				Debug.LogErrorFormat("An Error Ocurred [{0}]-[{1}]", loadResponse.CurrentState, loadResponse.Error);
				response.Update(SceneResponseState.Error, loadResponse.Error);
				yield break;
			}

			ISceneController controller = root.GetComponentInChildren<ISceneController>(true);

			if (controller == null)
			{
				UnloadScene(request.SceneName, root);
				response.Update(SceneResponseState.Error, "Could not find Controller interface");
				yield break;
			}

			if (controller.ExpectData == DataExpectations.Mandatory && !request.ContainsData)
			{
				UnloadScene(request.SceneName, root);
				response.Update(SceneResponseState.Error, "The Scene expects data but nothing was given");
				yield break;
			}

			if (controller.ExpectData == DataExpectations.None && request.ContainsData)
				Debug.LogWarningFormat("The Scene [{0}] does not expect data but the request contains data", request.SceneName);

			SceneSystemContentView.PrepareLoadedScene(root);
			response.Update(SceneResponseState.Loaded, controller);
			EventController.RaiseOnSceneLoaded(root);
			EventController.RaiseOnLoad(controller);

			ApplyActionOnCurrentScenes(request, controller);

			root.SetActive(true);
			pair.Controller = controller;

			response.Update(SceneResponseState.Initializing, controller);
			controller.SetRequestModel(request);
			controller.Initialize();
			response.Update(SceneResponseState.Initialized, controller);

			Model.Push(pair);
			EventController.RaiseOnPush(controller);
			EventController.RaiseOnSceneChanged(previousScene, request.SceneName);

			response.Update(SceneResponseState.Ready);
		}

		/// <summary>
		/// PushAndStay leaves the open scenes alone. Otherwise the request's action is applied;
		/// the "All" actions reach the whole history, and only ForceDestroyAll also applies when
		/// the stack is being cleared. PushAndClearStack then destroys and forgets every scene.
		/// An open scene that is the one being pushed again is left alone.
		/// </summary>
		private void ApplyActionOnCurrentScenes(ISceneRequestModel request, ISceneController pushed)
		{
			if (request.RequestType == SceneRequestType.PushAndStay)
				return;

			List<RequestPair> scenes = Model.GetAsList().FindAll(scene => scene.Controller != pushed);
			RequestPair current = Model.Peek();

			if (current != null && current.Controller == pushed)
				current = null;
			bool regular = request.RequestType == SceneRequestType.Push;

			switch (request.ForCurrentScene)
			{
				case ActionOnCurrentScene.Destroy:
					if (current != null)
						DestroyScene(current, false);
					break;

				case ActionOnCurrentScene.Disable:
					if (current != null)
						DisableScene(current);
					break;

				case ActionOnCurrentScene.DisableAll:
					if (regular)
						scenes.ForEach(DisableScene);
					else if (current != null)
						DisableScene(current);
					break;

				case ActionOnCurrentScene.DestroyAll:
					if (regular)
						scenes.ForEach(scene => DestroyScene(scene, false));
					else if (current != null)
						DestroyScene(current, false);
					break;

				case ActionOnCurrentScene.ForceDestroyAll:
					scenes.ForEach(scene => DestroyScene(scene, false));
					break;
			}

			if (request.RequestType == SceneRequestType.PushAndClearStack)
			{
				scenes.ForEach(scene => DestroyScene(scene, false));
				Model.Clear();
			}
		}
		#endregion

		//////////////////////////////////////////////////
		#region Pop

		private IEnumerator ProcessPop(RequestPair pair)
		{
			ISceneRequestModel request = pair.Request;
			SceneResponseModel response = pair.Response;
			string previousScene = CurrentScene;

			if (!Model.ContainsScene(request.SceneName) || (request.RequestType == SceneRequestType.Pop && Model.Count < 2))
			{
				response.Update(SceneResponseState.Error, "Unknown Scene [" + request.SceneName + "]");
				yield break;
			}

			response.Update(SceneResponseState.Unloading);

			int toLeave = request.RequestType == SceneRequestType.Pop ? 1 : int.MaxValue;

			while (toLeave > 0 && Model.CurrentScene != request.SceneName)
			{
				RequestPair left = Model.Pop();
				ISceneController leftController = left.Controller;

				DestroyScene(left, false);
				EventController.RaiseOnPop(leftController);
				toLeave--;
			}

			RequestPair target = Model.Peek();
			ISceneController controller = target.Controller;
			bool alive = IsAlive(controller);
			// A scene hidden when it was covered was deinitialized then, and is initialized again;
			// one left running under the scene above it is only reloaded.
			bool reload = alive && controller.Root.activeSelf;

			response.Update(SceneResponseState.Loading);

			if (!alive)
			{
				LoadResponse loadResponse = ResourceLoaderController.instance.LoadScene(request.SceneName);

				while (!loadResponse.IsDone)
					yield return null;

				GameObject root = loadResponse.Content as GameObject;
				controller = root != null ? root.GetComponentInChildren<ISceneController>(true) : null;

				if (controller == null)
				{
					response.Update(SceneResponseState.Error, "Could not load the Scene [" + request.SceneName + "] again");
					yield break;
				}

				SceneSystemContentView.PrepareLoadedScene(root);
				target.Controller = controller;
				EventController.RaiseOnSceneLoaded(root);
				EventController.RaiseOnLoad(controller);
			}

			response.Update(SceneResponseState.Loaded, controller);
			controller.Root.SetActive(true);

			response.Update(SceneResponseState.Initializing, controller);

			if (reload)
			{
				response.Update(SceneResponseState.Reloading, controller);
				controller.Reload();
				response.Update(SceneResponseState.Reloaded, controller);
			}
			else
			{
				controller.SetRequestModel(target.Request);
				controller.Initialize();
				response.Update(SceneResponseState.Initialized, controller);
			}

			EventController.RaiseOnSceneChanged(previousScene, request.SceneName);
			response.Update(SceneResponseState.Ready);
		}
		#endregion

		//////////////////////////////////////////////////
		#region Scene handling

		/// <summary>
		/// A destroyed scene keeps its history entry and is loaded again when it becomes current.
		/// A persistent scene is only hidden, unless the destruction is forced.
		/// </summary>
		private void DestroyScene(RequestPair pair, bool force)
		{
			ISceneController controller = pair.Controller;

			if (!IsAlive(controller))
			{
				pair.Controller = null;
				return;
			}

			controller.Deinitialize();

			if (controller.Persistent && !force)
			{
				controller.Root.SetActive(false);
				return;
			}

			UnloadScene(pair.Request.SceneName, controller.Root);
			pair.Controller = null;
		}

		private void DisableScene(RequestPair pair)
		{
			ISceneController controller = pair.Controller;

			if (!IsAlive(controller) || !controller.Root.activeSelf)
				return;

			controller.Deinitialize();
			controller.Root.SetActive(false);
		}

		private void UnloadScene(string sceneName, GameObject root)
		{
			if (ResourceLoaderController.instance.GetResource(sceneName, ResourceType.Scene) == root)
				ResourceLoaderController.instance.UnloadSceneNow(sceneName);
			else
				Destroy(root);
		}

		private static bool IsAlive(ISceneController controller)
		{
			Object component = controller as Object;

			return component != null;
		}
		#endregion
	}
}
