/*
 * Registers the initial download repository and service as container singletons; every class
 * injecting either interface receives the same object.
 */
using BridaFen.Pulse.Domain.InitialDownload.Repositories;
using BridaFen.Pulse.Domain.InitialDownload.Services;
using Zenject;

namespace BridaFen.Pulse.App.Installers.InitialDownload
{
    public class InitialDownloadInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<IInitialDownloadRepository>().ToSingle<InitialDownloadRepository>();
            Container.Bind<IInitialDownloadService>().ToSingle<InitialDownloadService>();
        }
    }
}
