/*
 * Exposes the special-dungeon event type from GamerConstants as a constant on an interface.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public interface IEventConstants
	{
		const string EventTypeSpecialDungeon = GamerConstants.EventType.SPECIAL_DUNGEON;
	}
}
