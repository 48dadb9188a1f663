/*
 * Registers factories for wave info views and base cards from the prefabs' game objects, and binds
 * the reward repository and service as singletons.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.StageInfo;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.RewardModule.Repositories;
using BridaFen.Pulse.Domain.RewardModule.Services;
using UnityEngine;
using Zenject;

public class StageInfoPopupInstaller : MonoInstaller
{
    [SerializeField] private WaveInfoController waveInfoPrefab;
    [SerializeField] private BaseCardController baseCardPrefab;

    public override void InstallBindings()
    {
        // Both prefab fields must be assigned, because each one's gameObject is read here.
        Container.BindGameObjectFactory<WaveInfoFactory>(waveInfoPrefab.gameObject);
        Container.BindGameObjectFactory<BaseCardFactory>(baseCardPrefab.gameObject);
        // This is the same reward pair that StageDetailsInstaller binds, and each installer
        // registers it in its own container.
        Container.Bind<IRewardRepository>().ToSingle<RewardRepository>();
        Container.Bind<IRewardService>().ToSingle<RewardService>();
    }
}
