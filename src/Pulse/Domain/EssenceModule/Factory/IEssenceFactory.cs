namespace BridaFen.Pulse.Domain.EssenceModule.Factory
{
	/// <summary>
	/// Builds essence models and profiles from the soul and character master data.
	/// </summary>
	public interface IEssenceFactory
	{
	}
}
