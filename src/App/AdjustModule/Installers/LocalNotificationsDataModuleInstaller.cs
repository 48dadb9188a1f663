/*
 * Binds the local notifications data repository and service interfaces to single shared
 * implementations, so every consumer in this container resolves the same instances.
 */
using BridaFen.Pulse.Domain.LocalNotificationsDataModule.Repositories;
using BridaFen.Pulse.Domain.LocalNotificationsDataModule.Services;
using Zenject;

namespace BridaFen.App.AdjustModule.Installers
{
    public class LocalNotificationsDataModuleInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<ILocalNotificationsDataRepository>().ToSingle<LocalNotificationsDataRepository>();
            Container.Bind<ILocalNotificationsDataService>().ToSingle<LocalNotificationsDataService>();
        }
    }
}
