/*
 * Tutorial action that navigates to a named scene by pushing it onto the navigation stack, then
 * waits until the push finishes. If the named scene is already current, the action ends at once.
 * Otherwise PerformAction builds a push request, subscribes HandleSceneResponseUpdate to the
 * response, and checks the sceneLoaded flag each frame. The handler raises that flag on completion
 * or on an error state, so a failed load also ends the wait.
 */
using System.Collections;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions
{
	public class GoToSceneActionController : BaseTutorialActionController
	{
    	[SerializeField]
    	private string sceneName;

    	[Inject]
    	private IScreenNavigationService _screenNavigationService;

    	private bool sceneLoaded;

		public override TutorialActionType Type
		{
			get { return TutorialActionType.GoToScene; }
		}

		public override string Param
		{
			get { return sceneName; }
			set { sceneName = value; }
		}

		public override IEnumerator PerformAction()
		{
			// Let's not make the move if we're on the same screen
			if(_screenNavigationService.IsCurrentScene(sceneName))
			{
				yield break;
			}

			// Create the scene request
			var sceneModel = new BaseNavigationSceneRequestModel(sceneName, SceneRequestType.Push,
				new BaseNavigationSceneModel(true, false, true, false, true));

			// Start the scene loading
			var sceneResponse = _screenNavigationService.Push(sceneModel, LoadingType.TimeBasedSpinnerOverlay);

			// Async process here
			sceneResponse.Subscribe(HandleSceneResponseUpdate);

			// Wait for scene to load
			while(!sceneLoaded)
			{
				yield return null;
			}
		}

		void HandleSceneResponseUpdate(SceneResponseModel sceneResponse)
		{
			// Either outcome ends the wait in PerformAction, while intermediate updates leave the
			// flag false.
			sceneLoaded = sceneResponse.isFinish || sceneResponse.CurrentState == SceneResponseState.Error;
		}
	}
}
