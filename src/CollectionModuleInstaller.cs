/*
 * Registers the collection module's service, repository and request factory as single instances.
 * Binding order does not matter, because Zenject resolves dependencies by type at injection time,
 * after the installers have run.
 */
using BridaFen.Pulse.Domain.CollectionModule.Factories;
using BridaFen.Pulse.Domain.CollectionModule.Repositories;
using BridaFen.Pulse.Domain.CollectionModule.Services;
using Zenject;

public class CollectionModuleInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.Bind<ICollectionService>().ToSingle<CollectionService>();
    Container.Bind<ICollectionRepository>().ToSingle<CollectionRepository>();
    Container.Bind<ICollectionRequestFactory>().ToSingle<CollectionRequestFactory>();
  }
}
