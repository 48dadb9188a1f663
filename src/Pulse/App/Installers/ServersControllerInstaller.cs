/*
 * Registers a game object factory for ServersControllerFactory that builds instances from the
 * prefab assigned to _serversController.
 */
using BridaFen.Pulse.App.Factories;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Installers
{
    public class ServersControllerInstaller : MonoInstaller
    {
        public GameObject _serversController;

        public override void InstallBindings()
        {
            Container.BindGameObjectFactory<ServersControllerFactory>(_serversController);
        }
    }
}
