/*
 * Binds the gamer persuade repository and service, each as one shared instance; the battle
 * installer binds the same pair in its own container.
 */
using BridaFen.Pulse.Domain.GamerModule.Repositories;
using BridaFen.Pulse.Domain.GamerModule.Services;
using Zenject;

public class GamerPersuadeModuleInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.Bind<IGamerPersuadeRepository>().ToSingle<GamerPersuadeRepository>();
    Container.Bind<IGamerPersuadeService>().ToSingle<GamerPersuadeService>();
  }
}
