/*
 * Wires the gacha reveal scene with three prefab factories, for the reveal animation, the reveal
 * card and the results card, plus a rarity effect factory built from the inspector's list of
 * rarity glow prototypes.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Installers.GachaModule {

public class GachaRevealModuleInstaller : MonoInstaller {
  [SerializeField] private List<GachaRevealCardView.RarityGlowPrototype> rarityGlowPrefabs;

  public override void InstallBindings() {
    Container.BindGameObjectFactory<GachaRevealAnimationFactory>(_gachaRevealAnimationPrefab);
    Container.BindGameObjectFactory<GachaRevealCardFactory>(_gachaRevealCardPrefab);
    Container.BindGameObjectFactory<BaseCardFactory>(_gachaResultsCardPrefab);
    // ToInstance binds an object that is already constructed, so the container never creates this
    // factory itself. rarityGlowPrefabs is read when InstallBindings runs and must be filled in
    // the inspector by then.
    Container.Bind<IGachaRevealCardRarityEffectFactory>().ToInstance<GachaRevealCardRarityEffectFactory>(new GachaRevealCardRarityEffectFactory(rarityGlowPrefabs));
  }

  [SerializeField] private GameObject _gachaRevealAnimationPrefab;
  [SerializeField] private GameObject _gachaRevealCardPrefab;
  [SerializeField] private GameObject _gachaResultsCardPrefab;
}

}
