/*
 * Closes ForcePresentationStateControllerPresentationState over GuildWarTabController and
 * SceneTabs, adding no members.
 */
using BridaFen.Pulse.Domain.GuildWarModule.Constants;

namespace BridaFen.Pulse.App.Controllers.GuildWar {
	public class GuildWarForceTabPresentationState : PresentationStates.States.ForcePresentationStateControllerPresentationState<GuildWarTabController, GuildWarConstants.SceneTabs>
	{
	}
}
