/*
 * Binds BaseCardFactory to clone the inspector-assigned card item prefab, so anything injecting
 * that factory gets copies of this prefab.
 */
using BridaFen.Pulse.App.Factories;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Installers.PvpModule
{
    public class PvpPrizesModuleInstaller : MonoInstaller
    {
        [SerializeField] private GameObject _cardItemPrefab;
        
        public override void InstallBindings()
        {
            Container.BindGameObjectFactory<BaseCardFactory>(_cardItemPrefab);
        }
    }
}
