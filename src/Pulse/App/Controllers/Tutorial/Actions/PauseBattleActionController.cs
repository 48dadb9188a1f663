/*
 * Tutorial action that pauses the battle by setting Unity's time scale to zero and raising the
 * static BattlePaused flag, which ResumeBattleActionController clears; the coroutine ends at once.
 */
using System.Collections;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;
using BridaFen.Pulse.App.Controllers.Common;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions
{
	public class PauseBattleActionController : BaseTutorialActionController
	{
    	public static bool BattlePaused;

    	public override TutorialActionType Type
		{
			get { return TutorialActionType.PauseBattle; }
		}

		public override IEnumerator PerformAction()
		{
    		Time.timeScale = 0;
    		BattlePaused = true;

    		yield break;
		}
	}
}
