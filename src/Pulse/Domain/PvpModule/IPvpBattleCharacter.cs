namespace BridaFen.Pulse.Domain.PvpModule
{
	/// <summary>
	/// A battle character of a pvp team.
	/// </summary>
	public interface IPvpBattleCharacter
	{
	}
}
