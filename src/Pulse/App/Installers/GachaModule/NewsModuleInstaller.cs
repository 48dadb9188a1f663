/*
 * Registers the news service, repository and request factory as container singletons, so all
 * consumers of these interfaces share one of each.
 */
using BridaFen.Pulse.Domain.NewsModule.Repositories;
using BridaFen.Pulse.Domain.NewsModule.Services;
using BridaFen.Pulse.Domain.NewsModule.Factories;
using Zenject;

namespace BridaFen.Pulse.App.Installers.GachaModule
{
    public class NewsModuleInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<INewsService>().ToSingle<NewsService>();
            Container.Bind<INewsRepository>().ToSingle<NewsRepository>();

            Container.Bind<INewsRequestFactory>().ToSingle<NewsRequestFactory>();
        }
    }
}
