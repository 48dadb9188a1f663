/*
 * A NodeLoader bound to StageMapNodeView nodes made by StageNodeFactory, with no members of its
 * own.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Presentation.Views.Maps;

namespace BridaFen.Pulse.App.Controllers.StageMapControllers
{
    public class StageNodeLoader : NodeLoader<StageMapNodeView, StageNodeFactory>
    {
    }
}
