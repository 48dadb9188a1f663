namespace BridaFen.Pulse.Domain.PvpModule
{
	/// <summary>
	/// The deck of a pvp team.
	/// </summary>
	public interface IPvpBattleDeck
	{
	}
}
