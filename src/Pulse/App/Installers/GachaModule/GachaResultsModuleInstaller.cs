/*
 * Binds BaseCardFactory to the gacha results card prefab and AttributeCellFactory to the attribute
 * prefab; both are serialized private fields set in the inspector.
 */
using BridaFen.Pulse.App.Factories;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Installers.GachaModule {

public class GachaResultsModuleInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.BindGameObjectFactory<BaseCardFactory>(_gachaResultsCardPrefab);
    Container.BindGameObjectFactory<AttributeCellFactory>(_attributePrefab);
  }

  [SerializeField] private GameObject _gachaResultsCardPrefab;
  [SerializeField] private GameObject _attributePrefab;
}

}
