/*
 * A Zenject game-object factory typed to BaseEnvironmentSetupController; its Create override adds
 * nothing to the base factory's behaviour.
 */
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.Tools.Pools;
using Zenject;
using UnityEngine;

namespace BridaFen.Pulse.App.Factories
{
    public class SetupEnvironmentControllerFactory : GameObjectFactory<BaseEnvironmentSetupController>
    {
        public override BaseEnvironmentSetupController Create()
        {
            return base.Create ();
        }
    }
}
