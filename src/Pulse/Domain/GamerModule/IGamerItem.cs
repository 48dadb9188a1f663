/*
 * One item stack: an item id and a quantity, both settable.
 */
namespace BridaFen.Pulse.Domain.GamerModule
{
	public interface IGamerItem
	{
		long ItemId { get; set; }
		int Quantity { get; set; }
	}
}
