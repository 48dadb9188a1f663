/*
 * Binds the store achievement data repository and service, together with the social service, each
 * to a single shared instance for every resolve in this container.
 */
using BridaFen.Infraestructure.SocialeModule.Services;
using BridaFen.Pulse.StoreAchievementDataModule.Repositories;
using BridaFen.Pulse.StoreAchievementDataModule.Services;
using Zenject;

public class SocialModuleInstaller : MonoInstaller
{
    public override void InstallBindings()
    {
        Container.Bind<IStoreAchievementDataRepository>().ToSingle<StoreAchievementDataRepository>();
        Container.Bind<IStoreAchievementDataService>().ToSingle<StoreAchievementDataService>();
        Container.Bind<ISocialService>().ToSingle<SocialService>();

    }
}
