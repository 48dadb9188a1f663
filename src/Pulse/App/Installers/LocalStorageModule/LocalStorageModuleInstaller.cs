/*
 * Binds the local storage service and repository to singletons, so all readers and writers through
 * these interfaces share one instance each.
 */
using BridaFen.Infrastructure.LocalStorage.Repositories;
using BridaFen.Infrastructure.LocalStorage.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Installers.LocalStorageModule
{
    public class LocalStorageModuleInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<ILocalStorageService>().ToSingle<LocalStorageService>();
            Container.Bind<ILocalStorageRepository>().ToSingle<LocalStorageRepository>();
        }
    }
}
