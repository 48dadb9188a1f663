/*
 * Sets up the gacha shop: a localization text factory from an inspector prefab, the gacha factory,
 * repository and service, and a web URL help service, each bound as a single shared instance.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Tools.Web;
using BridaFen.Pulse.Domain.GachaModule.Factories;
using BridaFen.Pulse.Domain.GachaModule.Repositories;
using BridaFen.Pulse.Domain.GachaModule.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Installers.GachaModule {

public class GachaShopModuleInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.BindGameObjectFactory<LocalizationTextFactory>(_localizationTextPrefab);
    Container.Bind<IGachaFactory>().ToSingle<GachaFactory>();
    Container.Bind<IGachaRepository>().ToSingle<GachaRepository>();
    Container.Bind<IGachaService>().ToSingle<GachaService>();
    // WebURLHelpService comes from App.Tools.Web rather than from a domain module, but it is bound
    // the same way.
    Container.Bind<IWebURLHelpService>().ToSingle<WebURLHelpService>();
  }

  [SerializeField] private GameObject _localizationTextPrefab;
}

}
