/*
 * Tutorial action that records a tutorial step as completed on the tutorial service while input is
 * blocked. When the player has not yet completed the step, it sends begin and end analytic events
 * around a completion request. Between them it checks waitingOnRequest each frame until the
 * success callback clears it. Failures go to the error controller with the request method as the
 * retry. In the battle scene it then asks the service to complete the current sequence and waits
 * for that callback before removing the input block.
 */
using System.Collections;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions
{
	public class MarkStepCompletedActionController : BaseTutorialActionController
	{
    	[SerializeField]
    	private long stepId;

    	[SerializeField]
    	private bool waitingOnRequest;

    	// Injection
    	[Inject]
    	private ITutorialService _tutorialService;

    	[Inject]
    	private IErrorController _errorController;

    	[Inject]
    	private IScreenNavigationService _screenNavigationService;

    	[Inject]
    	private ILoadingService _loadingService;

		public override TutorialActionType Type
		{
			get { return TutorialActionType.MarkStepCompleted; }
		}

		public override string Param
		{
			get { return stepId.ToString(); }
			// long.Parse throws on text that is not a whole number, so the configured parameter
			// must be numeric; for example "42" sets stepId to 42.
			set { stepId = long.Parse(value); }
		}

		public override IEnumerator PerformAction()
		{
			_loadingService.StartLoadingIfNoneOfType(LoadingType.BlockInput);

			if (!_tutorialService.HasPlayerCompletedStep(stepId))
			{
				// Begin request for tutorial step completion
				waitingOnRequest = true;

				_tutorialService.SendStepBeginAnalyticEvent(stepId);

				CompleteTutorialStepRequest();

				// Wait for request
				while (waitingOnRequest)
				{
					yield return null;
				}

				_tutorialService.SendStepEndAnalyticEvent(stepId);
			}

			// Check if in the battle scene and let it know this tutorial is over
			if(_screenNavigationService.IsCurrentScene("BattleScene"))
			{
				waitingOnRequest = true;

				_tutorialService.CompleteCurrentSequence(() => { waitingOnRequest = false; });

				while(waitingOnRequest)
				{
					yield return null;
				}
			}

			_loadingService.StopLoading(LoadingType.BlockInput, LoadingSystemType.All);
		}

		void CompleteTutorialStepRequest()
		{
			_tutorialService.CompleteTutorialStep<CompleteTutorialStepResponse>(stepId, HandleCompleteTutorialStepSuccess, HandleCompleteTutorialStepFailure);
		}

		void HandleCompleteTutorialStepSuccess(CompleteTutorialStepResponse response)
		{
			waitingOnRequest = false;
		}

		void HandleCompleteTutorialStepFailure(IErrors error)
		{
			// The error controller receives CompleteTutorialStepRequest as its retry.
			// waitingOnRequest therefore stays true, and the loop in PerformAction keeps waiting
			// until a retry succeeds.
			_errorController.ProcessError(error, CompleteTutorialStepRequest, ErrorConstants.ErrorAction.NONE);
		}
	}
}
