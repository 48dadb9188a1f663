/*
 * Registers one shared factory for currency balance controllers; nothing else is bound here.
 */
using BridaFen.Pulse.App.CurrencyModule.Factories;
using Zenject;

namespace BridaFen.Pulse.App.Installers.CurrencyModule {

public class CurrencyModuleInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.Bind<ICurrencyBalanceControllerFactory>().ToSingle<CurrencyBalanceControllerFactory>();
  }
}

}
