/*
 * Binds the research repository and service interfaces to one shared instance each in the
 * container that runs this installer.
 */
using BridaFen.Pulse.Domain.ResearchModule.Repositories;
using BridaFen.Pulse.Domain.ResearchModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Installers
{
    public class ResearchModuleInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<IResearchRepository>().ToSingle<ResearchRepository>();
            Container.Bind<IResearchService>().ToSingle<ResearchService>();
        }
    }
}
