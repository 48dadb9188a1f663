namespace BridaFen.Pulse.Domain.GamerModule
{
	/// <summary>
	/// A gamer's record of one event, as the gamer's Events map holds it.
	/// </summary>
	public interface IGamerEvent
	{
	}
}
