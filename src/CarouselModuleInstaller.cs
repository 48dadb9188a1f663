/*
 * Binds BaseCardFactory to instantiate the carousel's card prefab, which is assigned in the
 * inspector.
 */
using BridaFen.Pulse.App.Factories;
using UnityEngine;
using Zenject;

public class CarouselModuleInstaller : MonoInstaller {
  public GameObject _baseCardPrefab;

  public override void InstallBindings() {
    Container.BindGameObjectFactory<BaseCardFactory>(_baseCardPrefab);
  }
}
