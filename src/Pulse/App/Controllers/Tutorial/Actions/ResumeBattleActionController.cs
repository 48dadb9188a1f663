/*
 * Tutorial action that undoes PauseBattleActionController: it removes input-blocking loading,
 * restores Unity's time scale to 1, clears the shared static BattlePaused flag and finishes at
 * once.
 */
using System.Collections;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions
{
	public class ResumeBattleActionController : BaseTutorialActionController
	{
		[Inject]
    	private ILoadingService _loadingService;

		public override TutorialActionType Type
		{
			get { return TutorialActionType.ResumeBattle; }
		}

		public override IEnumerator PerformAction()
		{
			_loadingService.StopLoading(LoadingType.BlockInput, LoadingSystemType.All);

			Time.timeScale = 1;
			PauseBattleActionController.BattlePaused = false;

			yield break;
		}
	}
}
