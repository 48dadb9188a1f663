/*
 * Registers the research repository and service as singletons for whichever container runs this
 * installer; consumers share one of each.
 */
using BridaFen.Pulse.Domain.ResearchModule.Repositories;
using BridaFen.Pulse.Domain.ResearchModule.Services;
using Zenject;

public class MasteryHubInstaller : MonoInstaller
{
    public override void InstallBindings()
    {
        Container.Bind<IResearchRepository>().ToSingle<ResearchRepository>();
        Container.Bind<IResearchService>().ToSingle<ResearchService>();
    }
}
