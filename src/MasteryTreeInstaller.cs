/*
 * Sets up mastery tree dependencies: research and reward singletons, plus two prefab-based
 * factories for node cells and small cards.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.ResearchModule.Repositories;
using BridaFen.Pulse.Domain.ResearchModule.Services;
using BridaFen.Pulse.Domain.RewardModule.Repositories;
using BridaFen.Pulse.Domain.RewardModule.Services;
using UnityEngine;
using Zenject;

public class MasteryTreeInstaller : MonoInstaller
{
    public GameObject nodeCellPrefab;
    public GameObject smallCardPrefab;
    public override void InstallBindings()
    {
        Container.Bind<IResearchRepository>().ToSingle<ResearchRepository>();
        Container.Bind<IResearchService>().ToSingle<ResearchService>();

        Container.Bind<IRewardRepository>().ToSingle<RewardRepository>();
        Container.Bind<IRewardService>().ToSingle<RewardService>();

        // Each factory clones its inspector-assigned prefab whenever it creates an object; small
        // cards go through the general BaseCardFactory type.
        Container.BindGameObjectFactory<MasteryTreeNodeFactory>(nodeCellPrefab);
        Container.BindGameObjectFactory<BaseCardFactory>(smallCardPrefab);
    }
}
