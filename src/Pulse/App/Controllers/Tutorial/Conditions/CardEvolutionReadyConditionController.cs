/*
 * A tutorial condition met when the card in the details view can evolve: it must be evolvable, at
 * max level, have a nonzero evolution target, and have a card class other than None.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	/// <summary>
	/// Requiring EvolvesInto to be nonzero makes this condition and the rebirth one exclusive for
	/// the same card stats.
	/// </summary>
	public class CardEvolutionReadyConditionController : BaseTutorialConditionController
	{
		[Inject]
		ITutorialService _tutorialService;

		public override TutorialConditionType Type => TutorialConditionType.CardEvolutionReady;

		public override bool ConditionMet
		{
			get
			{
				var profileStats = _tutorialService.CardDetailsProfileStats;
				return  profileStats.IsEvolvable &&
				        profileStats.IsMaxLevel &&
				        profileStats.EvolvesInto != 0L &&
				        profileStats.CardClassEnum != CharacterConstants.CardClass.None;
			}
		}
	}
}
