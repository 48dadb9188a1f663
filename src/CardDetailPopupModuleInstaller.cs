/*
 * Sets up the card detail popup with a shared skill service and four game-object factories, each
 * instantiating the prefab in its matching public field: the detail panel and the attribute, rune
 * and essence cells.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.Services;
using UnityEngine;
using Zenject;

public class CardDetailPopupModuleInstaller : MonoInstaller {
  public GameObject _cardDetailPrefab;
  public GameObject _attributePrefab;
  public GameObject _runeCellPrefab;
  public GameObject _essenceCellPrefab;

  public override void InstallBindings() {
    Container.Bind<ISkillService>().ToSingle<SkillService>();
    Container.BindGameObjectFactory<CardDetailFactory>(_cardDetailPrefab);
    Container.BindGameObjectFactory<AttributeCellFactory>(_attributePrefab);
    Container.BindGameObjectFactory<RuneCellFactory>(_runeCellPrefab);
    Container.BindGameObjectFactory<EssenceCellFactory>(_essenceCellPrefab);
  }
}
