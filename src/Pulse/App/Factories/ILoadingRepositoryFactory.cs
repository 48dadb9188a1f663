/*
 * Declares a factory of loading repositories, either a default one or one from Create, and reports
 * the LoadingSystemType currently in use.
 */
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Repositories;

namespace BridaFen.Pulse.App.Factories
{
    public interface ILoadingRepositoryFactory
    {
        LoadingSystemType CurrentLoadingSystemType { get; }

        ILoadingRepository CreateDefault();

        ILoadingRepository Create();
    }
}
