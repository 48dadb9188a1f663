namespace BridaFen.Pulse.Domain.Models
{
	/// <summary>
	/// Event-point reward row: the reward given once a gamer's points reach EpThreshold.
	/// </summary>
	public interface IEpRewards : IDataModel, IMasterDataModel
	{
		long EpThreshold { get; }
	}
}
