/*
 * A Zenject game-object factory for RuneCellController; its Create override only calls the base
 * implementation.
 */
using BridaFen.Pulse.App.Controllers.GamerControllers;
using BridaFen.Pulse.App.Tools.Pools;
using Zenject;
using UnityEngine;

namespace BridaFen.Pulse.App.Factories
{
    public class RuneCellFactory : GameObjectFactory<RuneCellController>
    {
        public override RuneCellController Create()
        {
            return base.Create();
        }
    }
}
