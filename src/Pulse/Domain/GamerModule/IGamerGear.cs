/*
 * One owned gear piece: its id, an EquipBy id and its obtain time.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public interface IGamerGear
	{
		long Id { get; set; }
		long EquipBy { get; set; }
		int ObtainedAt { get; set; }
	}
}
