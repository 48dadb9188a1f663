/*
 * Displays the string stored under the "asset_version" key of the key-value service, read once
 * when injection completes, so later changes to that key are not shown.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.AppInfo
{
    public class AssetBundleVersionText : ExtendedTextController
    {
        [Inject] private IKeyValueService _keyValueService;

        [PostInject]
        private void Init()
        {
            Refresh();
        }

        private void Refresh()
        {
            Value = _keyValueService.GetStringValue("asset_version");
        }
    }
}
