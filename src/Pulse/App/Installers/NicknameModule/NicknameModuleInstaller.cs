/*
 * Binds the nickname repository and service interfaces to one shared implementation each within
 * the container running this installer.
 */
using BridaFen.Pulse.Domain.NicknameModule.Repositories;
using BridaFen.Pulse.Domain.NicknameModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Installers.NicknameModule
{
    public class NicknameModuleInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<INicknameRepository>().ToSingle<NicknameRepository>();
            Container.Bind<INicknameService>().ToSingle<NicknameService>();
        }
    }
}
