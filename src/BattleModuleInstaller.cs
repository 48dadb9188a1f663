/*
 * Registers the battle scene's types with the Zenject container. Each interface is mapped with
 * ToSingle to one shared concrete instance, so every consumer in this container receives the same
 * repository or service object. Two prefab fields, set in the Unity inspector, feed game-object
 * factories that instantiate the board and the light-beam prefabs. The PVP event handler factory
 * is bound to the battle-specific implementation, and gamer-persuade, stage-info, key-value and
 * buff types are bound in this same container.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Pvp;
using BridaFen.Pulse.Domain.BattleModule.Factories;
using BridaFen.Pulse.Domain.BattleModule.Repositories;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Repositories;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.StageModule.Repositories;
using BridaFen.Pulse.Domain.StageModule.Services;
using UnityEngine;
using Zenject;

public class BattleModuleInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.Bind<IBattleFactory>().ToSingle<BattleFactory>();
    Container.Bind<IBattleRepository>().ToSingle<BattleRepository>();
    Container.Bind<IBattleService>().ToSingle<BattleService>();
    Container.Bind<IBattleAnimationFactory>().ToSingle<BattleAnimationFactory>();
    Container.Bind<IBattleAnimationRepository>().ToSingle<BattleAnimationRepository>();
    Container.Bind<IBattleAnimationService>().ToSingle<BattleAnimationService>();
    Container.Bind<IHandlersFactory>().ToSingle<HandlersFactory>();
    Container.Bind<IHandlersRepository>().ToSingle<HandlersRepository>();
    Container.Bind<IHandlersService>().ToSingle<HandlersService>();
    Container.Bind<IGamerPersuadeService>().ToSingle<GamerPersuadeService>();
    Container.Bind<IGamerPersuadeRepository>().ToSingle<GamerPersuadeRepository>();
    Container.Bind<IStageInfoService>().ToSingle<StageInfoService>();
    Container.Bind<IStageInfoRepository>().ToSingle<StageInfoRepository>();
    Container.Bind<IKeyValueService>().ToSingle<KeyValueService>();

    // prefabs
    Container.BindGameObjectFactory<BattleBoardFactory>(_battleBoardPrefab);
    Container.BindGameObjectFactory<BeamOfLightFactory>(_beamOfLightPrefab);
    Container.Bind<IPvpEventHandlerFactory>().ToSingle<BattlePvpEventHandlerFactory>();
    Container.Bind<IBattleBuffRepository>().ToSingle<BattleBuffRepository>();
    Container.Bind<IBattleBuffService>().ToSingle<BattleBuffService>();
  }

  public GameObject _battleBoardPrefab;
  public GameObject _beamOfLightPrefab;
}
