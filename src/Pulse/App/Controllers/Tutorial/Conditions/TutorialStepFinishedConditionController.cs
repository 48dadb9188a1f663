/*
 * A tutorial condition met once the tutorial service reports that the player completed the
 * configured step id.
 */
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	public class TutorialStepFinishedConditionController : BaseTutorialConditionController
	{
		[SerializeField]
		long stepId;

		[Inject]
		ITutorialService _tutorialService;
		
		public override TutorialConditionType Type => TutorialConditionType.TutorialStepFinished;

		public override string Param {
			get => stepId.ToString();
			// Empty or non-numeric text throws from long.Parse, since this setter has no catch.
			set => stepId = long.Parse(value);
		}

		public override bool ConditionMet => _tutorialService.HasPlayerCompletedStep(stepId);
	}
}
