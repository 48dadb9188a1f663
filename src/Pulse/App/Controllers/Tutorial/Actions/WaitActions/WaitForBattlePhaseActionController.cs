/*
 * Tutorial action that waits until the battle reaches a configured phase. It sets or removes input
 * blocking according to the phase and registers HandlePhaseReady with the phase dispatch service.
 * It then checks phaseReady each frame and unregisters once the phase has started.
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
	public class WaitForBattlePhaseActionController : BaseTutorialActionController
	{
    	[Inject]
    	private ITutorialBattlePhaseDispatchService _tutorialBattlePhaseDispatchService;

    	[Inject]
    	private ILoadingService _loadingService;

    	public TutorialBattlePhase phase;

    	private bool phaseReady;

		public override TutorialActionType Type
		{
			get { return TutorialActionType.WaitForBattlePhase; }
		}

		public override string Param
		{
			get { return phase.ToString(); }
			set
			{
				try
				{
					// Parsing ignores case, and text that fails to parse leaves phase at its
					// previous value.
					phase = (TutorialBattlePhase) Enum.Parse(typeof(TutorialBattlePhase), value, true);
				}
				catch
				{

				}
			}
		}

		public override IEnumerator PerformAction()
		{
			// NONE skips the wait entirely, with no change to input blocking.
			if(phase == TutorialBattlePhase.NONE)
			{
				yield break;
			}

			if(phase.IsInputBlockedBeforeEnter())
			{
				_loadingService.StartLoadingIfNoneOfType(LoadingType.BlockInput);
			}
			else
			{
				_loadingService.StopLoading(LoadingType.BlockInput, LoadingSystemType.All);
			}

			phaseReady = false;
			_tutorialBattlePhaseDispatchService.RegisterForPhaseStart(phase, HandlePhaseReady);

			while(!phaseReady)
			{
				yield return null;
			}

			_tutorialBattlePhaseDispatchService.UnregisterForPhaseStart(phase, HandlePhaseReady);
		}

		void HandlePhaseReady()
		{
			phaseReady = true;
		}
	}
}
