/*
 * Declares a factory that returns an arena event badge controller picked by a type string.
 */
namespace BridaFen.Pulse.App.Controllers.Event
{
    public interface IArenaEventBadgeControllerFactory
    {
        ArenaEventBadgeBaseController Create(string type);
    }
}
