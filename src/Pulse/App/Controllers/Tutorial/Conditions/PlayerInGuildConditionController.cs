/*
 * A tutorial condition that checks guild membership in either direction, chosen by a boolean
 * Param.
 */
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	public class PlayerInGuildConditionController : BaseTutorialConditionController
	{
		[Inject]
		IPulseGuildService _guildService;

		/// <summary>
		/// When true the condition requires membership, and when false it requires non-membership.
		/// It stays false if Param is empty or not "True"/"False", ignoring case.
		/// </summary>
		bool guildCondition;
		
		public override TutorialConditionType Type => TutorialConditionType.PlayerInGuild;

		public override string Param {
			get => guildCondition.ToString();
			set {
				if (!string.IsNullOrEmpty(value)) {
					try {
						guildCondition = bool.Parse(value);
					}
					catch {
						// ignored
					}
				}
			}
		}

		public override bool ConditionMet {
			get {
				if (guildCondition) {
					return _guildService.GamerGuild != null && _guildService.GamerGuild.IsInGuild;
				}

				// A missing guild record counts as not being in a guild, so this branch is true
				// when GamerGuild is null.
				return _guildService.GamerGuild == null || !_guildService.GamerGuild.IsInGuild;
			}
		}
	}
}
