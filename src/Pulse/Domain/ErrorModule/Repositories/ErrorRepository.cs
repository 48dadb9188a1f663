/*
 * Resolves error definitions by code from master data and, when a code has no entry, falls back to
 * a factory-built error that shows a popup with the given message. Named helpers fix the code for
 * each situation. Invite and transaction errors that the LCD library marks as user errors become
 * no-action errors, so nothing is shown for them.
 */
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Factories;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using LCD;

namespace BridaFen.Pulse.Domain.ErrorModule.Repositories
{
    public class ErrorRepository : IErrorRepository
    {
        private IDataModelService _dataModelService;
        private ILocalizationService _localizationService;
        private IErrorFactory _errorFactory;

        public ErrorRepository(IDataModelService dataModelService, ILocalizationService localizationService, IErrorFactory errorFactory)
        {
            _dataModelService = dataModelService;
            _localizationService = localizationService;
            _errorFactory = errorFactory;
        }

        public IErrors GetErrorByCode(int errorCode, string message)
        {
            // When master data has an entry for the code, that entry is returned and the message
            // argument is not used.
            var error = _dataModelService.GetMasterDataModelEntryWithPredicate<IErrors>((x) => { return x.ErrorCode == errorCode; } );

            if(error == null)
            {
                // Fallback: a popup error whose text is the given message.
                error = _errorFactory.CreateError(errorCode, message, ErrorConstants.ErrorAction.SHOW_POPUP, _localizationService);
            }

            return error;
        }

        public IErrors GetDebugErrorByCode(int errorCode)
        {
            var error = _dataModelService.GetMasterDataModelEntryWithPredicate<IErrors>((x) => { return x.ErrorCode == errorCode; });

            if (error == null)
            {
                // The fallback text embeds the code, so an unmapped code shows up in the popup.
                error = _errorFactory.CreateError(errorCode, "Debug Message: This shouldn't happen in Production. ErrorCode: " + errorCode, ErrorConstants.ErrorAction.SHOW_POPUP, _localizationService);
            }

            return error;
        }

        public IErrors GetStartError(string message)
        {
            return GetErrorByCode(ErrorConstants.START_ERROR_CODE, message);
        }

        public IErrors GetLoadDataError()
        {
            // Passes an empty message, so without a master data entry the popup text is empty.
            return GetErrorByCode(ErrorConstants.LOAD_DATA_ERROR_CODE, string.Empty);
        }

        public IErrors GetInviteError(LCDError lcdError)
        {
            // User-type errors produce a no-action error, so no popup is shown; other types fall
            // through to the invite code lookup.
            if (lcdError.errorType == LCDError.ErrorType.User)
            {
                return _errorFactory.CreateNoActionError();
            }

            return GetErrorByCode(ErrorConstants.INVITE_ERROR_CODE, lcdError.errorMessage);
        }

        public IErrors GetTransactionError(LCDError lcdError)
        {
            // Same rule as invites: user errors are silenced, and others resolve under the
            // transaction code.
            if (lcdError.errorType == LCDError.ErrorType.User)
            {
                return _errorFactory.CreateNoActionError();
            }

            return GetErrorByCode(ErrorConstants.TRANSACTION_ERROR_CODE, lcdError.errorMessage);
        }

        public IErrors GetWalletSyncError(LCDError lcdError)
        {
            // Unlike invites and transactions, user-type errors are not silenced here.
            return GetErrorByCode(ErrorConstants.WALLET_SYNC_ERROR_CODE, lcdError.errorMessage);
        }

        public IErrors GetNotEnoughFoundsError()
        {
            // Resolves the fixed code with an empty fallback message.
            return GetErrorByCode(ErrorConstants.NOT_ENOUGH_FOUNDS_ERROR_CODE, string.Empty);
        }
    }
}
