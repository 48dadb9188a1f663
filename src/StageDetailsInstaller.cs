/*
 * Registers a BaseCardFactory built from the card prefab's game object, and binds the reward
 * repository and service as singletons.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.RewardModule.Repositories;
using BridaFen.Pulse.Domain.RewardModule.Services;
using UnityEngine;
using Zenject;

public class StageDetailsInstaller : MonoInstaller
{
    [SerializeField] private BaseCardController _baseCardPrefab;

    public override void InstallBindings()
    {
        // The prefab field must be assigned, because its gameObject is read during installation.
        Container.BindGameObjectFactory<BaseCardFactory>(_baseCardPrefab.gameObject);
        Container.Bind<IRewardRepository>().ToSingle<RewardRepository>();
        Container.Bind<IRewardService>().ToSingle<RewardService>();
    }
}
