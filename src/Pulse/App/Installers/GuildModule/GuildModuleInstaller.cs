/*
 * Registers two parallel guild stacks as singletons: the BridaFen.GuildModule request factory,
 * repository and service, and the Pulse factory, repository and service from the domain namespace.
 */
using BridaFen.GuildModule.Factories;
using BridaFen.GuildModule.Repositories;
using BridaFen.GuildModule.Services;
using BridaFen.Pulse.Domain.GuildModule.Factories;
using BridaFen.Pulse.Domain.GuildModule.Repositories;
using BridaFen.Pulse.Domain.GuildModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Installers.GuildModule
{
    public class GuildModuleInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            //Guild Service
            Container.Bind<IGuildRequestFactory>().ToSingle<GuildRequestFactory>();
            Container.Bind<IGuildRepository>().ToSingle<GuildRepository>();
            Container.Bind<IGuildService>().ToSingle<GuildService>();
            
            // The Pulse types use separate interfaces, so both stacks coexist in one container
            // without binding conflicts.
            Container.Bind<IPulseGuildFactory>().ToSingle<PulseGuildFactory>();
            Container.Bind<IPulseGuildRepository>().ToSingle<PulseGuildRepository>();
            Container.Bind<IPulseGuildService>().ToSingle<PulseGuildService>();
        }
    }
}
