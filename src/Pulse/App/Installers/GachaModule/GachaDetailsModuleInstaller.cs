/*
 * Binds one factory that instantiates the gacha offer purchase button prefab, assigned in the
 * inspector, for the gacha details screen.
 */
using BridaFen.Pulse.App.Gacha.Factories;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Installers.GachaModule {

public class GachaDetailsModuleInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.BindGameObjectFactory<GachaOfferPurchaseButtonFactory>(_gachaOfferPurchaseButtonPrefab);
  }

  [SerializeField] private GameObject _gachaOfferPurchaseButtonPrefab;
  [SerializeField] private GameObject _localizationTextPrefab;
}

}
