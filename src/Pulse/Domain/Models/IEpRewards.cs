namespace BridaFen.Pulse.Domain.Models
{
	/// <summary>
	/// Event point reward row; rewards are ordered by their threshold.
	/// </summary>
	public interface IEpRewards : IDataModel, IMasterDataModel
	{
		long EpThreshold { get; }
	}
}
