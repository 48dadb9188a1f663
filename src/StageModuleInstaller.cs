/*
 * Binds the stage repository, both stage factories and the stage service as singletons for this
 * container.
 */
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.Domain.StageModule.Factories;
using BridaFen.Pulse.Domain.StageModule.Repositories;
using BridaFen.Pulse.Domain.StageModule.Services;
using Zenject;

public class StageModuleInstaller : MonoInstaller
{
    public override void InstallBindings()
    {
        Container.Bind<IStageRepository>().ToSingle<StageRepository>();
        Container.Bind<IStageFactory>().ToSingle<StageFactory>();
        Container.Bind<IStageRequestFactory>().ToSingle<StageRequestFactory>();
        
        // Bound after the repository and factories it may depend on, although singleton resolution
        // does not depend on binding order.
        Container.Bind<IStageService>().ToSingle<StageService>();
    }
}
