namespace BridaFen.Pulse.Domain.EssenceModule
{
	/// <summary>
	/// An essence together with how many of it the gamer holds.
	/// </summary>
	public interface IEssenceProfile
	{
	}
}
