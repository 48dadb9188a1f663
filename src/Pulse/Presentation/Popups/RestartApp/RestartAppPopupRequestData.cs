/*
 * Holds a title and a description fixed at construction; the restart controller copies them into
 * its two text fields.
 */
namespace BridaFen.Pulse.Presentation.Popups.RestartApp
{
    public class RestartAppPopupRequestData
    {
        public RestartAppPopupRequestData(string title, string description)
        {
            Title = title;
            Description = description;
        }

        public string Title { get; private set; }
        public string Description { get; private set; }
    }
}
