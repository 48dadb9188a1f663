/*
 * Holds one constant, the tag string for popup log output.
 */
namespace BridaFen.Pulse.App.Constants
{
    public static class PopupConstants
    {
        public const string PopupLogTag = "Popup";
    }
}
