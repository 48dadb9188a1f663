/*
 * A Zenject game-object factory for WaveInfoController, with no members of its own.
 */
using BridaFen.Pulse.App.Controllers.StageInfo;
using BridaFen.Pulse.App.Tools.Pools;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
    public class WaveInfoFactory : GameObjectFactory<WaveInfoController>
    {}
}
