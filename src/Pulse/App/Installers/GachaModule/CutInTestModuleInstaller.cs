/*
 * Binds two prefab factories for the cut-in test scene: the reveal card factory, and
 * BaseCardFactory, which here instantiates _gachaResultsCardPrefab.
 */
using BridaFen.Pulse.App.Factories;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Installers.GachaModule {

public class CutInTestModuleInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.BindGameObjectFactory<GachaRevealCardFactory>(_gachaRevealCardPrefab);
    Container.BindGameObjectFactory<BaseCardFactory>(_gachaResultsCardPrefab);
  }

  [SerializeField] private GameObject _gachaRevealCardPrefab;
  [SerializeField] private GameObject _gachaResultsCardPrefab;
}

}
