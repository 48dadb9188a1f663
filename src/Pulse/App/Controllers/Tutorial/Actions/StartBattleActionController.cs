/*
 * Tutorial action that loads a configured stage with a configured deck, enters the battle scene,
 * and waits until the battle is running. PerformAction sets the current region from the stage and
 * starts full-screen loading. A callback chain then runs: RecoverPlayerState, then LoadStage, then
 * ProcessEventsResponse, which either replaces an already open battle scene or pushes a new one.
 * Each failure goes to the error controller with the failed step as the retry. The coroutine
 * checks InBattle each frame, which the scene response handlers set, and setting it true also
 * prepares the battle scene for the tutorial.
 */
using System;
using System.Collections;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.RegionModule.Services;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions
{
    public class StartBattleActionController : BaseTutorialActionController
    {
		[Inject]
		private IStageService _stageService;

	    [Inject]
	    private IRegionService _regionService;

	    [Inject]
	    private ISceneRequestService _sceneRequestService;

		[Inject]
		private IScreenNavigationService _screenNavigationService;

		[Inject]
		private ILoadingService _loadingService;

		[Inject]
		private IErrorController _errorController;

		[Inject]
		private IPopupService _popupService;

		private int stageId;
		private int deckId;

		private bool inBattle;

		private LoadingType loadingType = LoadingType.FullScreen;

    	/// <summary>
    	/// Setting true removes the battle pause button, makes the leader skill effect unskippable
    	/// and resets the time scale. Setting false only stores the value, as happens on
    	/// intermediate scene updates.
    	/// </summary>
    	bool InBattle
    	{
    		get
    		{
    			return inBattle;
    		}
    		set
    		{
    			if(value)
    			{
    				RemovePauseButton();
					MakeLeaderBoostNotSkippable();

    				// Ensure the time scale is reset if a battle step was skipped while it was paused.
    				Time.timeScale = 1;
    			}

				inBattle = value;
    		}
    	}

		public override TutorialActionType Type
		{
			get { return TutorialActionType.StartBattle; }
		}

		public override string Param
		{
			get { return stageId + "," + deckId; }
			// Param round-trips as "stageId,deckId"; for example stageId 12 and deckId 3 give
			// "12,3".
			set { ParseParam(value, out stageId, out deckId); }
		}

		void ParseParam(string paramString, out int stageIdResult, out int deckIdResult)
		{
			// Defaults are stage 0 and deck -1, and they remain when the text is invalid. For
			// "5,x" the first parse succeeds and the second throws, so the result is stage 5 and
			// deck -1. Extra fields, as in "5,3,9", are ignored.
			stageIdResult = 0;
			deckIdResult = -1;

			if(!IsValidParam(paramString))
			{
				return;
			}

			try
			{
				string[] paramArray = paramString.Split(',');

				stageIdResult = int.Parse(paramArray[0]);
				deckIdResult = int.Parse(paramArray[1]);
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Requires at least one comma, so "12" or an empty or null string fails and keeps the
		/// defaults.
		/// </summary>
		bool IsValidParam(string param)
		{
			return !String.IsNullOrEmpty(param) &&
				param.Contains(",") &&
				param.Split(',').Length >= 2;
		}

		public override IEnumerator PerformAction()
		{
			// Cleared first so that the wait below depends on this run's scene response.
			InBattle = false;

			// Set up region
			IStage stage = _stageService.GetStageModelById(stageId);
			_regionService.SetCurrentRegion(stage.RegionId);

			// Start battle
			_loadingService.StartLoading(loadingType);

			RecoverPlayerState();

			while(!InBattle)
			{
				yield return null;
			}
		}

		void RecoverPlayerState()
		{
			_stageService.RecoverPlayerState(LoadStage, RecoverPlayerStateError);
		}

		void LoadStage()
		{
			_stageService.LoadStage<StageEventsResponse>(
				stageId,
				deckId,
				TutorialConstants.TutorialDifficulty,
				TutorialConstants.TutorialIsRaiding,
				TutorialConstants.TutorialStageAltMode,
				ProcessEventsResponse,
				LoadStageFailed);
		}

		void RecoverPlayerStateError(IErrors error)
		{
			_errorController.ProcessError(error, RecoverPlayerState, ErrorConstants.ErrorAction.NONE);
		}

		void ProcessEventsResponse(StageEventsResponse response)
		{
			if (_screenNavigationService.IsCurrentScene("BattleScene"))
			{
				ChangeBattleScene();
			}
			else
			{
				PushBattleScene();
			}

			// Runs right after the scene request is issued, not after the scene has loaded;
			// InBattle tracks that separately.
			_loadingService.StopLoading(loadingType, LoadingSystemType.Ids);
		}

		void ChangeBattleScene()
		{
			var sceneResponse = _screenNavigationService.ChangeScene(_sceneRequestService.BuildSceneRequestModel<BattleSceneRequestModel>("BattleScene", BattleConstants.BattleType.TUTORIAL), LoadingType.FullScreen);

			if (sceneResponse != null)
			{
				sceneResponse.Subscribe(HandlePopResponse);
			}
		}

		void PushBattleScene()
		{
			SceneResponseModel sceneResponse = _screenNavigationService.Push(_sceneRequestService.BuildSceneRequestModel<BattleSceneRequestModel>("BattleScene", BattleConstants.BattleType.TUTORIAL), LoadingType.FullScreen, true, true);

			if (sceneResponse != null)
			{
				sceneResponse.Subscribe(HandleSceneResponse);
			}
		}

		void LoadStageFailed(IErrors error)
		{
			_errorController.ProcessError(error, LoadStage, ErrorConstants.ErrorAction.NONE);
		}

		/// <summary>
		/// When the replacing change finishes, a fresh battle scene is pushed. Every update starts
		/// a WaitForBattleScene coroutine, which sets InBattle only after navigation is idle and
		/// the battle scene is current.
		/// </summary>
		void HandlePopResponse(SceneResponseModel response)
		{
			if (response.isFinish)
			{
				// Start the scene loading
				PushBattleScene();
			}

			StartCoroutine(WaitForBattleScene());
		}

		IEnumerator WaitForBattleScene()
		{
			while(_screenNavigationService.IsProcessingRequest)
			{
				yield return null;
			}

			while(!_screenNavigationService.IsCurrentScene("BattleScene"))
			{
				yield return null;
			}

			InBattle = true;
		}

		void HandleSceneResponse(SceneResponseModel response)
		{
			// An error also ends PerformAction's wait, and it still runs the battle setup in the
			// InBattle setter.
			InBattle = response.isFinish || response.CurrentState == SceneResponseState.Error;
		}

		void RemovePauseButton()
		{
			var pauseButton = ReferenceTag.FindObject("battle_pause_button");
			UnityEngine.Object.Destroy(pauseButton);
		}

		/// <summary>
		/// Applies the change now if the effect exists, otherwise when it is created;
		/// HandleLeaderBoostCreation unregisters itself either way.
		/// </summary>
		void MakeLeaderBoostNotSkippable()
		{
			var boost = ReferenceTag.FindObject("leader_skill_effect");

			if (boost == null)
			{
				ReferenceTag.RegisterForCreation("leader_skill_effect", HandleLeaderBoostCreation);
			}
			else
			{
				HandleLeaderBoostCreation(boost);
			}
		}

		void HandleLeaderBoostCreation(GameObject obj)
		{
			var leaderSkillController = obj.GetComponent<LeaderSkillController>();

			leaderSkillController.Skippable = false;

			ReferenceTag.UnregisterForCreation("leader_skill_effect", HandleLeaderBoostCreation);
		}
	}
}
