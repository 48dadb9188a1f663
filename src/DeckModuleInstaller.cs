/*
 * Binds DeckCardFactory to instantiate the deck card prefab assigned in the inspector.
 */
using BridaFen.Pulse.App.Factories;
using UnityEngine;
using Zenject;

public class DeckModuleInstaller : MonoInstaller {
  public GameObject _deckCardPrefab;

  public override void InstallBindings() {
    Container.BindGameObjectFactory<DeckCardFactory>(_deckCardPrefab);
  }
}
