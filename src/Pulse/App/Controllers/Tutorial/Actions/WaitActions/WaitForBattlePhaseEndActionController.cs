/*
 * Tutorial action that waits for a configured battle phase to end rather than start, reusing the
 * base class's phase field and Param parsing. It declares its own injected services and phaseReady
 * flag, separate from the base class's private ones. It sets input blocking according to
 * IsInputBlockedBeforeExit, registers HandlePhaseEnd for the end of the phase, and unregisters
 * after it fires.
 */
using System;
using System.Collections;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions.WaitActions
{
	public class WaitForBattlePhaseEndActionController : WaitForBattlePhaseActionController
	{
    	[Inject]
    	private ITutorialBattlePhaseDispatchService _tutorialBattlePhaseDispatchService;

    	[Inject]
    	private ILoadingService _loadingService;

		private bool phaseReady;

		public override TutorialActionType Type
		{
			get { return TutorialActionType.WaitForBattlePhaseEnd; }
		}

		public override IEnumerator PerformAction()
		{
			if (phase == TutorialBattlePhase.NONE)
			{
				yield break;
			}

			if(phase.IsInputBlockedBeforeExit())
			{
				_loadingService.StartLoadingIfNoneOfType(LoadingType.BlockInput);
			}
			else
			{
				_loadingService.StopLoading(LoadingType.BlockInput, LoadingSystemType.All);
			}

			phaseReady = false;
			_tutorialBattlePhaseDispatchService.RegisterForPhaseEnd(phase, HandlePhaseEnd);

			while (!phaseReady)
			{
				yield return null;
			}

			_tutorialBattlePhaseDispatchService.UnregisterForPhaseEnd(phase, HandlePhaseEnd);
		}

		void HandlePhaseEnd()
		{
			phaseReady = true;
		}
	}
}
