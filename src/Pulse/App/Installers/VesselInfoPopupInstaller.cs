/*
 * Registers a game object factory for VesselStatsIncreaseViewFactory that instantiates
 * _vesselAttributePrefab.
 */
using BridaFen.Pulse.App.Factories;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Installers
{
    public class VesselInfoPopupInstaller : MonoInstaller
    {
        public GameObject _vesselAttributePrefab;

        public override void InstallBindings()
        {
            Container.BindGameObjectFactory<VesselStatsIncreaseViewFactory>(_vesselAttributePrefab);
        }
    }
}
