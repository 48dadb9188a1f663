/*
 * Gives the card evolution popup one factory that instantiates the inspector-assigned evolution
 * animation prefab.
 */
using BridaFen.Pulse.App.Factories;
using UnityEngine;
using Zenject;

public class CardEvolutionPopupInstaller : MonoInstaller {
  public GameObject _cardEvolutionAnimationPrefab;

  public override void InstallBindings() {
    Container.BindGameObjectFactory<CardEvolutionAnimationFactory>(_cardEvolutionAnimationPrefab);
  }
}
