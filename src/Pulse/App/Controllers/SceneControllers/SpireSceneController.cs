/*
 * Declares a navigation scene controller for SpireSceneModel that adds no behavior of its own.
 */
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Common.SceneModelRequests;


namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class SpireSceneController : BaseNavigationSceneController<SpireSceneModel>
    {
    }
}
