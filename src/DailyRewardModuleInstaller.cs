/*
 * Wires the daily reward screen: a cell factory that instantiates dailyRewardPrefab, plus
 * single-instance reward and daily-reward repositories and services.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.DailyReward.Repositories;
using BridaFen.Pulse.Domain.DailyReward.Services;
using BridaFen.Pulse.Domain.RewardModule.Repositories;
using BridaFen.Pulse.Domain.RewardModule.Services;
using UnityEngine;
using Zenject;

public class DailyRewardModuleInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.BindGameObjectFactory<DailyRewardCellFactory>(dailyRewardPrefab);
    Container.Bind<IRewardRepository>().ToSingle<RewardRepository>();
    Container.Bind<IRewardService>().ToSingle<RewardService>();
    Container.Bind<IDailyRewardRepository>().ToSingle<DailyRewardRepository>();
    Container.Bind<IDailyRewardService>().ToSingle<DailyRewardService>();
  }

  /// <summary>
  /// Private but serialized, so it is still set in the inspector; InstallBindings passes it to the
  /// cell factory as its prefab.
  /// </summary>
  [SerializeField] private GameObject dailyRewardPrefab;
}
