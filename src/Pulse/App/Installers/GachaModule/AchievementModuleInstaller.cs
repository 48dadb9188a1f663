/*
 * Binds the achievement service, repository and request factory interfaces, each to one shared
 * instance of its concrete class, so every consumer gets the same objects.
 */
using BridaFen.Pulse.Domain.AchievementModule.Factories;
using BridaFen.Pulse.Domain.AchievementModule.Repositories;
using BridaFen.Pulse.Domain.AchievementModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Installers.GachaModule
{
	public class AchievementModuleInstaller : MonoInstaller
	{
		public override void InstallBindings()
		{
			Container.Bind<IAchievementService>().ToSingle<AchievementService>();
			Container.Bind<IAchievementRepository>().ToSingle<AchievementRepository>();
			Container.Bind<IAchievementRequestFactory>().ToSingle<AchievementRequestFactory>();
		}
	}
}
