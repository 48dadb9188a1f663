/*
 * Declares a header whose visibility is set through a write-only Display flag.
 */
namespace BridaFen.Pulse.App.Controllers.MainMenu
{
    public interface IHeaderController
    {
        bool Display { set; }
    }
}
