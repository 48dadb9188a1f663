/*
 * Binds the stage info repository and service interfaces to single shared instances for this
 * container.
 */
using BridaFen.Pulse.Domain.StageModule.Repositories;
using BridaFen.Pulse.Domain.StageModule.Services;
using Zenject;

public class StageInfoModuleInstaller : MonoInstaller
{
    public override void InstallBindings()
    {
        Container.Bind<IStageInfoRepository>().ToSingle<StageInfoRepository>();
        Container.Bind<IStageInfoService>().ToSingle<StageInfoService>();
    }
}
