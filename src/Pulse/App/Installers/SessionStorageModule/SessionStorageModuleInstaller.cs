/*
 * Binds the session storage service and repository interfaces to single shared instances, so every
 * resolve in this container returns the same object.
 */
using BridaFen.Infrastructure.SessionStorage.Services;
using BridaFen.Infrastructure.SessionStorage.Repositories;
using Zenject;

namespace BridaFen.Pulse.App.Installers.SessionStorageModule
{
    public class SessionStorageModuleInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<ISessionStorageService>().ToSingle<SessionStorageService>();
            Container.Bind<ISessionStorageRepository>().ToSingle<SessionStorageRepository>();
        }
    }
}
