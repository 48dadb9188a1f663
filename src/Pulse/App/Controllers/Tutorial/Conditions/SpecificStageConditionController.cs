/*
 * A tutorial condition met when the gamer's current stage has the configured stage id.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	public class SpecificStageConditionController : BaseTutorialConditionController
	{
		[Inject]
		IGamerService _gamerService;
		
		/// <summary>
		/// The id stays -1 until a parsable Param is given, so before then the condition matches
		/// only a current stage whose id is -1.
		/// </summary>
		long stageId = -1;
		
		public override TutorialConditionType Type => TutorialConditionType.SpecificStage;

		public override string Param {
			get => stageId.ToString();
			set {
				if (!string.IsNullOrEmpty(value)) {
					try {
						stageId = long.Parse(value);
					}
					catch {
						// ignored
					}
				}
			}
		}

		public override bool ConditionMet {
			get {
				IGamerCurrentStage currentStage = _gamerService.GetCurrentStage();
				// The current stage is dereferenced directly, with no null check.
				return currentStage.StageId == stageId;
			}
		}
	}
}
