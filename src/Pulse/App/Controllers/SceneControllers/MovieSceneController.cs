/*
 * Declares a navigation scene controller that adds nothing to its base class.
 */
namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class MovieSceneController : BaseNavigationSceneController
    {
    }
}
