/*
 * Registers region repository, factory and service as singletons; each interface resolves to the
 * same instance for every consumer in the container.
 */
using BridaFen.Pulse.Domain.RegionModule.Factories;
using BridaFen.Pulse.Domain.RegionModule.Repositories;
using BridaFen.Pulse.Domain.RegionModule.Services;
using Zenject;

public class RegionServiceInstaller : MonoInstaller
{
    public override void InstallBindings()
    {
        Container.Bind<IRegionRepository>().ToSingle<RegionRepository>();
        Container.Bind<IRegionFactory>().ToSingle<RegionFactory>();
        Container.Bind<IRegionService>().ToSingle<RegionService>();
    }
}
