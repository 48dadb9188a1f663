/*
 * Binds the guild war repository and service interfaces to single shared instances, created when
 * first resolved from this container.
 */
using BridaFen.Pulse.Domain.GuildWarModule.Repositories;
using BridaFen.Pulse.Domain.GuildWarModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Installers.GuildWarModule
{
    public class GuildWarModuleInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<IGuildWarRepository>().ToSingle<GuildWarRepository>();
            Container.Bind<IGuildWarService>().ToSingle<GuildWarService>();
        }
    }
}
