/*
 * A tutorial condition met when the card in the details view can be reborn: it must allow rebirth,
 * be at max level, have no evolution target (EvolvesInto of 0), and have a card class other than
 * None.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	public class CardRebirthReadyConditionController : BaseTutorialConditionController
	{
		[Inject]
		ITutorialService _tutorialService;

		public override TutorialConditionType Type => TutorialConditionType.CardRebirthReady;

		public override bool ConditionMet
		{
			get
			{
				var profileStats = _tutorialService.CardDetailsProfileStats;
				return           profileStats.CanBeReborn &&
				                 profileStats.IsMaxLevel &&
				                 profileStats.EvolvesInto == 0L &&
				                 profileStats.CardClassEnum != CharacterConstants.CardClass.None;
			}
		}
	}
}
