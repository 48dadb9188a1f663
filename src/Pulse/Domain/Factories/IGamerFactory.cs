namespace BridaFen.Pulse.Domain.Factories
{
	public interface IGamerFactory
	{
	}
}
