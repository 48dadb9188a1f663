/*
 * Registers rune and essence services, a keyed attribute cell factory and one set of reward view
 * pools for each configured entry. Every set has its own RewardInfoFactory. A SingleReward entry
 * binds without an identifier, and every other type binds under the key InjectionConstants derives
 * from it. Each factory is built during installation with Container.Resolve, so the pool and
 * service bindings must exist before it. ICharacterService, IDataModelService and
 * ILocalizationService are not bound here and must already be resolvable from this container.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.Constants;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Tools.Pools;
using BridaFen.Pulse.Domain.EssenceModule.Repository;
using BridaFen.Pulse.Domain.EssenceModule.Service;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.RuneModule.Factories;
using BridaFen.Pulse.Domain.RuneModule.Repositories;
using BridaFen.Pulse.Domain.RuneModule.Services;
using BridaFen.Pulse.Domain.Services;
using Zenject;
using UnityEngine;
using BridaFen.Pulse.App.Controllers.Rune;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.Domain.RewardModule.Repositories;
using BridaFen.Pulse.Domain.RewardModule.Services;

namespace BridaFen.Pulse.App.Installers.GachaModule
{
    public class RewardsInstaller : MonoInstaller
    {
        /// <summary>
        /// Handed to AttributeCellFactory as an explicit GameObject argument, not injected by type.
        /// </summary>
        [SerializeField] private GameObject attributePrefab;
        /// <summary>
        /// One entry per reward prefab type, set in the inspector. Each entry carries four pool
        /// prefabs.
        /// </summary>
        [SerializeField] private Pools[] pools;

        public override void InstallBindings()
        {
            // Consumers must ask for this factory by the "RewardAttributeCellFactory" identifier.
            // Unkeyed AttributeCellFactory requests are not served by this binding.
            Container.Bind<AttributeCellFactory>("RewardAttributeCellFactory").ToMethod(ctx =>
                ctx.Container.InstantiateExplicit<AttributeCellFactory>(new List<TypeValuePair>
                {
                    InstantiateUtil.CreateTypePair<GameObject>(attributePrefab)
                }));
            // These must be bound before the loop, because every RewardInfoFactory built there
            // resolves them immediately.
            Container.Bind<IRuneService>().ToSingle<RuneService>();
            Container.Bind<IRuneRepository>().ToSingle<RuneRepository>();
            Container.Bind<IRuneFactory>().ToSingle<RuneFactory>();
            Container.Bind<IEssenceService>().ToSingle<EssenceService>();
            Container.Bind<IEssenceRepository>().ToSingle<EssenceRepository>();

            // Each entry adds its own bindings, and nothing here checks for reward types that
            // appear twice.
            foreach (var pool in pools)
            {
                if (pool.rewardPrefabType == RewardPrefab.SingleReward)
                {
                    Container.Bind<ImageViewPool>().ToSinglePrefab(pool.imageViewPool);
                    Container.Bind<RunePool>().ToSinglePrefab(pool.runeViewPool);
                    Container.Bind<EssencePool>().ToSinglePrefab(pool.essenceViewPool);
                    Container.Bind<CardPool>().ToSinglePrefab(pool.cardViewPool);
                    // The factory is built right away, so resolving the four pools here
                    // instantiates their prefabs during installation.
                    Container.Bind<IRewardInfoFactory>().ToSingleInstance(new RewardInfoFactory(
                        Container.Resolve<ImageViewPool>(),
                        Container.Resolve<EssencePool>(),
                        Container.Resolve<CardPool>(),
                        Container.Resolve<RunePool>(),
                        Container.Resolve<ICharacterService>(),
                        Container.Resolve<IRuneService>(),
                        Container.Resolve<IEssenceService>(),
                        Container.Resolve<IDataModelService>(),
                        Container.Resolve<ILocalizationService>()
                    ));
                }

                else
                {
                    // The key serves both as the binding identifier and as the singleton id. This
                    // keeps each reward type's pools separate from other types' pools of the same
                    // class.
                    var injectionKey = InjectionConstants.GetInjectionKey(pool.rewardPrefabType);
                    Container.Bind<ImageViewPool>(injectionKey).ToSinglePrefab(injectionKey, pool.imageViewPool);
                    Container.Bind<RunePool>(injectionKey).ToSinglePrefab(injectionKey, pool.runeViewPool);
                    Container.Bind<EssencePool>(injectionKey).ToSinglePrefab(injectionKey, pool.essenceViewPool);
                    Container.Bind<CardPool>(injectionKey).ToSinglePrefab(injectionKey, pool.cardViewPool);
                    // Only the pools are keyed. The services are the same unkeyed singletons every
                    // reward type shares.
                    Container.Bind<IRewardInfoFactory>(injectionKey).ToSingleInstance(injectionKey, new RewardInfoFactory(
                        Container.Resolve<ImageViewPool>(injectionKey),
                        Container.Resolve<EssencePool>(injectionKey),
                        Container.Resolve<CardPool>(injectionKey),
                        Container.Resolve<RunePool>(injectionKey),
                        Container.Resolve<ICharacterService>(),
                        Container.Resolve<IRuneService>(),
                        Container.Resolve<IEssenceService>(),
                        Container.Resolve<IDataModelService>(),
                        Container.Resolve<ILocalizationService>()
                    ));
                }
            }
        }
    }
}
