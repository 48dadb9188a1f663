/*
 * Registers the gifts module's request factory, repository and service as single shared instances,
 * in the same factory, repository and service layout as the other domain modules.
 */
using BridaFen.Pulse.Domain.GiftsModule.Factories;
using BridaFen.Pulse.Domain.GiftsModule.Repositories;
using BridaFen.Pulse.Domain.GiftsModule.Services;
using Zenject;

public class GiftsModuleInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.Bind<IGiftsRequestFactory>().ToSingle<GiftsRequestFactory>();
    Container.Bind<IGiftsRepository>().ToSingle<GiftsRepository>();
    Container.Bind<IGiftsService>().ToSingle<GiftsService>();
  }
}
