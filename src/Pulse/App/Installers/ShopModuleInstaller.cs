/*
 * Binds the purchase and shop repositories and services as singletons, and registers an
 * AttributeCellFactory built from the inspector prefab. This factory binding has no identifier,
 * unlike the keyed one RewardsInstaller registers.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.PurchaseModule.Repositories;
using BridaFen.Pulse.Domain.PurchaseModule.Services;
using BridaFen.Pulse.Domain.ShopModule.Repositories;
using BridaFen.Pulse.Domain.ShopModule.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Installers
{
    public class ShopModuleInstaller : MonoInstaller
    {
        [SerializeField] private GameObject attributePrefab;

        public override void InstallBindings()
        {
            Container.Bind<IPurchaseRepository>().ToSingle<PurchaseRepository>();
            Container.Bind<IPurchaseService>().ToSingle<PurchaseService>();
            Container.Bind<IShopRepository>().ToSingle<ShopRepository>();
            Container.Bind<IShopService>().ToSingle<ShopService>();
            // Resolved by type alone, with no identifier.
            Container.BindGameObjectFactory<AttributeCellFactory>(attributePrefab);
        }
    }
}
