/*
 * Registers three repository and service pairs, for gamer persuade, stage info and reward, as
 * singletons in this installer's container.
 */
using BridaFen.Pulse.Domain.GamerModule.Repositories;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.StageModule.Repositories;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Domain.RewardModule.Repositories;
using BridaFen.Pulse.Domain.RewardModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Installers
{
    public class PauseMenuPopupInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            // Repositories precede their services in each pair, but Zenject resolves only after
            // installation, so listing order does not matter.
            Container.Bind<IGamerPersuadeRepository>().ToSingle<GamerPersuadeRepository>();
            Container.Bind<IGamerPersuadeService>().ToSingle<GamerPersuadeService>();

            Container.Bind<IStageInfoRepository>().ToSingle<StageInfoRepository>();
            Container.Bind<IStageInfoService>().ToSingle<StageInfoService>();

            Container.Bind<IRewardRepository>().ToSingle<RewardRepository>();
            Container.Bind<IRewardService>().ToSingle<RewardService>();
        }
    }
}
