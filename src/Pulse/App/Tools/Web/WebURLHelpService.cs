/*
 * Opens a URL by handing the string unchanged to Unity's Application.OpenURL, with no validation.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Tools.Web
{
    /// <inheritdoc cref="IWebURLHelpService" />
    public class WebURLHelpService : IWebURLHelpService
    {
        public void OpenUrl(string url)
        {
            Application.OpenURL(url);
        }
    }
}
