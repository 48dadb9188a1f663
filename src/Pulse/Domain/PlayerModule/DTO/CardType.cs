namespace BridaFen.Pulse.Domain.PlayerModule.DTO
{
	/// <summary>
	/// Which cards a card summary opens with; its value is passed on as the summary's first
	/// argument.
	/// </summary>
	public enum CardType
	{
		All
	}
}
