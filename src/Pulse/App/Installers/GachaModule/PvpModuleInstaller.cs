/*
 * Registers the PvP service, repository, domain factory and request factory as singletons, so each
 * is shared by every PvP consumer in the container.
 */
using BridaFen.Pulse.Domain.PvpModule.Factories;
using BridaFen.Pulse.Domain.PvpModule.Repositories;
using BridaFen.Pulse.Domain.PvpModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Installers.GachaModule
{
    public class PvpModuleInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<IPvpService>().ToSingle<PvpService>();
            Container.Bind<IPvpRepository>().ToSingle<PvpRepository>();
            Container.Bind<IPvpFactory>().ToSingle<PvpFactory>();
            Container.Bind<IPvpRequestFactory>().ToSingle<PvpRequestFactory>();
        }
    }
}
