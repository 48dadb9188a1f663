/*
 * An empty interface that requires nothing of its implementers.
 */
namespace BridaFen.Pulse.Domain.MasterDataModule.Factories
{
	public interface IMasterDataRequestFactory
	{
	}
}
