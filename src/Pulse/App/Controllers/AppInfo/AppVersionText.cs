/*
 * Shows the client version followed by the build short hash in parentheses, formatted once right
 * after injection and never refreshed afterwards.
 */
using BridaFen.Pulse.App.Controllers.Common;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.AppInfo
{
    public class AppVersionText : ExtendedTextController
    {
        private const string kAppVersionFormat = "{0} ({1})";


        [PostInject]
        private void Init()
        {
            Refresh();
        }

        private void Refresh()
        {
            Value = string.Format(kAppVersionFormat, AppConfig.clientVersion, AppConfig.buildShortHash);
        }
    }
}
