/*
 * A tutorial condition met while the tutorial service's card-details state equals the configured
 * state. Param parses that state by enum name, ignoring case.
 */
using BridaFen.Pulse.Domain.TutorialModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	public class CardDetailsTabConditionController : BaseTutorialConditionController
	{
		TutorialConstants.CardDetailsState cardDetailsState;

		[Inject]
		ITutorialService _tutorialService;

		public override TutorialConditionType Type => TutorialConditionType.CardDetailsTab;
		
		public override string Param {
			get => cardDetailsState.ToString();
			set {
				if (!string.IsNullOrEmpty(value)) {
					try {
						// Empty text, or a name that matches no member, leaves cardDetailsState
						// unchanged.
						cardDetailsState = (TutorialConstants.CardDetailsState)System.Enum.Parse(typeof(TutorialConstants.CardDetailsState), value, true);
					}
					catch {
						// ignored
					}
				}
			}
		}

		public override bool ConditionMet => _tutorialService.CardDetailsState == cardDetailsState;
	}
}
