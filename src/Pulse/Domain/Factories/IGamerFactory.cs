namespace BridaFen.Pulse.Domain.Factories
{
	/// <summary>
	/// Gamer factory bound by GamerModuleInstaller.
	/// </summary>
	public interface IGamerFactory
	{
	}
}
