/*
 * Binds the battle-preparation scene's card factory from an inspector-assigned prefab, a shared
 * skill service, and the prep-phase implementation of the PVP event handler factory.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Pvp;
using BridaFen.Pulse.Domain.Services;
using UnityEngine;
using Zenject;

public class BattlePrepModuleInstaller : MonoInstaller {
  public GameObject _baseCardPrefab;

  public override void InstallBindings() {
    Container.BindGameObjectFactory<BaseCardFactory>(_baseCardPrefab);
    Container.Bind<ISkillService>().ToSingle<SkillService>();
    Container.Bind<IPvpEventHandlerFactory>().ToSingle<BattlePrepPvpEventHandlerFactory>();
  }
}
