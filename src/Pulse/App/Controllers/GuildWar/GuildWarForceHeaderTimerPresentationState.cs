/*
 * Closes ForcePresentationStateControllerPresentationState over GuildWarTimerStateController and
 * GuildWarTimerStates, adding no members.
 */
using BridaFen.Pulse.Domain.GuildWarModule.Constants;

namespace BridaFen.Pulse.App.Controllers.GuildWar {
	public class GuildWarForceHeaderTimerPresentationState : PresentationStates.States.ForcePresentationStateControllerPresentationState<GuildWarTimerStateController, GuildWarConstants.GuildWarTimerStates>
	{
	}
}
