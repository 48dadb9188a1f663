/*
 * Binds the production environment repository interface to one shared
 * PulseProductionEnvironmentRepository, and creates ProductionEnvironmentService as one shared
 * component on its own game object.
 */
using BridaFen.App.ProductionEnvironmentModule.Repositories;
using BridaFen.Infrastructure.ProductionEnvironmentModule.Repositories;
using BridaFen.Infrastructure.ProductionEnvironmentModule.Services;
using Zenject;

namespace BridaFen.App.ProductionEnvironmentModule.Installers
{
	public class ProductionEnvironmentModuleInstaller : MonoInstaller
	{
		public override void InstallBindings()
		{
			Container.Bind<IProductionEnvironmentRepository>().ToSingle<PulseProductionEnvironmentRepository>();
			Container.Bind<ProductionEnvironmentService>().ToSingleGameObject();
		}
	}
}
