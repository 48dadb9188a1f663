/*
 * Binds the deep link adapter factory, repository and service interfaces, each to one shared
 * instance of its concrete class.
 */
using BridaFen.DeepLink.Factories;
using BridaFen.DeepLink.Repositories;
using BridaFen.DeepLink.Services;
using Zenject;

namespace BridaFen.Pulse.App.DeepLinkModule.Installers
{
	public class DeepLinkInstaller : MonoInstaller
	{
		public override void InstallBindings()
		{
			Container.Bind<IDeepLinkAdapterFactory>().ToSingle<DeepLinkAdapterFactory>();
			Container.Bind<IDeepLinkRepository>().ToSingle<DeepLinkRepository>();
			Container.Bind<IDeepLinkService>().ToSingle<DeepLinkService>();
		}
	}
}
