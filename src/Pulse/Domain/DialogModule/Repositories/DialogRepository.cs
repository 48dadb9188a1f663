/*
 * Provides dialogs either from master data by id or as a dialog built on the spot that points at a
 * named target.
 */
using BridaFen.Pulse.Domain.DialogModule.Enums;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using System;
using ThriftMasterData;

namespace BridaFen.Pulse.Domain.DialogModule.Repositories
{
    public class DialogRepository : IDialogRepository
    {
        private IDataModelService _dataModelService;

		/// <summary>
		/// Throws at construction so lookups never run without a data model service.
		/// </summary>
		public DialogRepository(IDataModelService dataModelService)
        {
            if(dataModelService == null)
            {
                throw new ArgumentNullException("dataModelService == null");
            }

            _dataModelService = dataModelService;
		}

        public IDialog GetDialog(long id)
        {
            var dialog = _dataModelService.GetMasterDataModelEntryById<IDialog>(id);
            return dialog;
        }

        public IDialog GetForcedArrowDialog(string pointerTarget)
        {
            // Built fresh on every call and never stored; its id is 0, so it cannot be fetched
            // later through GetDialog.
            var dialog = new Dialog(0, string.Empty, 0, false, true, false);
            dialog.DismissalTypeEnum = DialogDismissalType.TapSpecificButton;
            dialog.PointerTarget = pointerTarget;

            return dialog;
        }
    }
}
