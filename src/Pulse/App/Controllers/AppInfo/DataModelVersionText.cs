/*
 * Displays the master data version from the data model service as a number, read once when
 * injection completes, so a version loaded later is not reflected.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.AppInfo
{
    public class DataModelVersionText : NumberTextController
    {
        [Inject] private IDataModelService _dataModelService;

        [PostInject]
        private void Init()
        {
            Refresh();
        }

        private void Refresh()
        {
            Value = _dataModelService.MasterDataVersion;
        }
    }
}
