/*
 * Wires the battle test scene: the test factory, repository and service, plus a coroutine factory,
 * go into this installer's container as single instances.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Domain.BattleTestModule.Factories;
using BridaFen.Pulse.Domain.BattleTestModule.Repositories;
using BridaFen.Pulse.Domain.BattleTestModule.Services;
using BridaFen.Pulse.ModuleTest;
using UnityEngine;
using Zenject;

public class BattleTestModuleInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.Bind<IBattleTestFactory>().ToSingle<BattleTestFactory>();
    Container.Bind<IBattleTestRepository>().ToSingle<BattleTestRepository>();
    Container.Bind<IBattleTestService>().ToSingle<BattleTestService>();
    Container.Bind<CoroutineFactory>().ToSingle<CoroutineFactory>();

    // Rebind removes any IFooterController binding the global container already holds and replaces
    // it with one FooterTestController built from footerTestPrefab, so the swap reaches beyond
    // this scene's container.
    GlobalCompositionRoot.Instance.Container.Rebind<IFooterController>().ToSinglePrefab<FooterTestController>(footerTestPrefab);
  }

  [SerializeField] private GameObject footerTestPrefab;
}
