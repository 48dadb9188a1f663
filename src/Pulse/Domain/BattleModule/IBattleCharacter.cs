namespace BridaFen.Pulse.Domain.BattleModule
{
	/// <summary>
	/// A team's battle character under the card index (its battle id) the battle knows it by.
	/// </summary>
	public interface IBattleCharacter
	{
		int CardIndex { get; }

		IGamerBattleCharacter GamerBattleCharacter { get; }
	}
}
