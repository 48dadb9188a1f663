/*
 * Sets up the battle result popup with three prefab-backed factories, for the plain card, the card
 * with XP and the drop animation, plus a single-instance factory for the popup's phases.
 */
using BridaFen.Pulse.App.Factories;
using Zenject;

namespace BridaFen.Pulse.App.Installers {

public class BattleResultPopupInstaller : MonoInstaller {
  public UnityEngine.GameObject _baseCardPrefab;
  public UnityEngine.GameObject _baseCardXPPrefab;
  public UnityEngine.GameObject _dropAnimationPrefab;

  public override void InstallBindings() {
    Container.BindGameObjectFactory<BaseCardFactory>(_baseCardPrefab);
    Container.BindGameObjectFactory<BaseCardXPFactory>(_baseCardXPPrefab);
    Container.BindGameObjectFactory<BattleResultsDropAnimationFactory>(_dropAnimationPrefab);
    Container.Bind<IBattleResultPopupPhaseFactory>().ToSingle<BattleResultPopupPhaseFactory>();
  }
}

}
