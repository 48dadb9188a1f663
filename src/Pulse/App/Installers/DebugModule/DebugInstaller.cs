/*
 * Adds no bindings; InstallBindings is empty, so installing it changes nothing.
 */
using Zenject;

namespace BridaFen.Pulse.App.Installers.DebugModule {

public class DebugInstaller : MonoInstaller {
  public override void InstallBindings() {
  }
}

}
