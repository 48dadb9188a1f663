/*
 * A Zenject game-object factory for StageMapNodeView, adding no behaviour of its own.
 */
using BridaFen.Pulse.Presentation.Views.Maps;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
    public class StageNodeFactory : GameObjectFactory<StageMapNodeView>
    {
    }
}
