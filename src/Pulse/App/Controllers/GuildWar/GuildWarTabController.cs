/*
 * Binds the generic radio-button presentation state controller to the guild war SceneTabs enum and
 * adds only a parameterless constructor.
 */
using BridaFen.Pulse.App.Controllers.Common.StateControllers;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;
using UnityEngine;
using static BridaFen.Pulse.Domain.GuildWarModule.Constants.GuildWarConstants;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
public class GuildWarTabController : RadioButtonPresentationStateController<SceneTabs> {
	public GuildWarTabController () {}
}

}
