/*
 * Closes ForcePresentationStateControllerPresentationState over
 * GuildWarHeaderGuildHighlightStateController and its GuildWarHeaderGuildHighlightStates enum,
 * adding no members.
 */
using BridaFen.Pulse.Domain.GuildWarModule.Constants;

namespace BridaFen.Pulse.App.Controllers.GuildWar {
	public class GuildWarForceHeaderGuildsPresentationState : PresentationStates.States.ForcePresentationStateControllerPresentationState<GuildWarHeaderGuildHighlightStateController, GuildWarConstants.GuildWarHeaderGuildHighlightStates>
	{
	}
}
