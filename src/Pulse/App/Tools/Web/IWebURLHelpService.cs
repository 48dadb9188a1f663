/*
 * Declares one call that opens the given URL string.
 */
namespace BridaFen.Pulse.App.Tools.Web
{
    public interface IWebURLHelpService
    {
        void OpenUrl(string url);
    }
}
