/*
 * A Zenject game-object factory for ServersController; its Create override only passes through to
 * the base factory.
 */
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.Tools.Pools;
using Zenject;
using UnityEngine;

namespace BridaFen.Pulse.App.Factories
{
    public class ServersControllerFactory : GameObjectFactory<ServersController>
    {
        public override ServersController Create()
        {
            return base.Create ();
        }
    }
}
