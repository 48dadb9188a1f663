/*
 * Adds no bindings; the InstallBindings body is empty.
 */
using Zenject;

namespace BridaFen.Pulse.App.Installers.GachaModule {

public class CollectionPuzzleInstaller : MonoInstaller {
  public override void InstallBindings() {
  }
}

}
