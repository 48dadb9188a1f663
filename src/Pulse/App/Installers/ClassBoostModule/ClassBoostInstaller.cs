/*
 * Binds the class boost repository and service as single instances in the container of whichever
 * context runs this installer.
 */
using BridaFen.Pulse.Domain.ClassBoostModule.Repositories;
using BridaFen.Pulse.Domain.ClassBoostModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Installers.ClassBoostModule {

public class ClassBoostInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.Bind<IClassBoostRepository>().ToSingle<ClassBoostRepository>();
    Container.Bind<IClassBoostService>().ToSingle<ClassBoostService>();
  }
}

}
