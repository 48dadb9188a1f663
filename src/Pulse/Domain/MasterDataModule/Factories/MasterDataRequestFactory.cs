
namespace BridaFen.Pulse.Domain.MasterDataModule.Factories
{
    /// <summary>
    /// This factory declares no members of its own; it only satisfies IMasterDataRequestFactory so
    /// it can be injected.
    /// </summary>
    public class MasterDataRequestFactory : IMasterDataRequestFactory
    {
        /// <summary>
        /// <para>Inicializa una nueva instancia de la clase <see cref="BridaFen.Pulse.Domain.MasterDataModule.Factories.MasterDataRequestFactory"/>.</para>
        /// </summary>
        public MasterDataRequestFactory()
        {

        }
    }
}
