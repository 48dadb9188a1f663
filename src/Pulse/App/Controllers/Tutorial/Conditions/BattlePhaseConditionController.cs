/*
 * A tutorial condition met while the battle-phase dispatch service reports the configured phase,
 * which is set through a case-insensitive Param.
 */
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	public class BattlePhaseConditionController : BaseTutorialConditionController
	{
		[SerializeField]
		TutorialBattlePhase phase;

		[Inject]
		ITutorialBattlePhaseDispatchService _tutorialBattlePhaseDispatchService;

		public override TutorialConditionType Type => TutorialConditionType.BattlePhase;

		public override string Param 
		{
			get => phase.ToString();
			// Parsing ignores case, so "attack" and "ATTACK" select the same member. Unknown,
			// empty or null text throws inside and leaves the phase unchanged.
			set {
				try {
					phase = (TutorialBattlePhase)System.Enum.Parse(typeof(TutorialBattlePhase), value, /*ignorecase*/true);
				}
				catch {
					// ignored
				}
			}
		}

		public override bool ConditionMet => _tutorialBattlePhaseDispatchService.IsInPhase(phase);
	}
}
