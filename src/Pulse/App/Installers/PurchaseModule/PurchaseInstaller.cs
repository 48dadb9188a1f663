/*
 * Registers purchase repository, service and info factory singletons, and two GameObject factories
 * cloned from inspector-assigned prefabs.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.PurchaseModule.Repositories;
using BridaFen.Pulse.Domain.PurchaseModule.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Installers.PurchaseModule
{
    public class PurchaseInstaller : MonoInstaller
    {
        /// <summary>
        /// Private but serialized, so the prefab is assigned in the inspector; it feeds
        /// HandCardsViewFactory below.
        /// </summary>
        [SerializeField] private GameObject handCardsViewPrefab;
        [SerializeField] private GameObject imageViewPrefab;
    
        public override void InstallBindings()
        {
            Container.Bind<IPurchaseRepository>().ToSingle<PurchaseRepository>();
            Container.Bind<IPurchaseService>().ToSingle<PurchaseService>();
            Container.Bind<IPurchaseInfoFactory>().ToSingle<PurchaseInfoFactory>();
            // Each object these factories create is a new copy of the matching prefab.
            Container.BindGameObjectFactory<ImageViewFactory>(imageViewPrefab);
            Container.BindGameObjectFactory<HandCardsViewFactory>(handCardsViewPrefab);
        }
    }
}
