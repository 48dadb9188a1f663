/*
 * Specializes BasePresentationStateController to GuildWarHeaderBonusStates;
 * GuildWarHeaderBonusController drives it through EnterState.
 */
using BridaFen.PresentationStates.Controllers;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
	public class GuildWarHeaderBonusStateController : BasePresentationStateController<GuildWarConstants.GuildWarHeaderBonusStates>
	{
	}
}
