/*
 * Turns error requests into IErrors values by passing each call straight to an IErrorRepository
 * given at construction. It also builds callbacks that convert a numeric code and reason into an
 * IErrors for the caller. The service keeps no state beyond the repository reference, so every
 * lookup's result comes from the repository.
 */
using System;
using BridaFen.Pulse.Domain.ErrorModule.Repositories;
using BridaFen.Pulse.Domain.Models;
using LCD;

namespace BridaFen.Pulse.Domain.ErrorModule.Services
{
    public class ErrorService : IErrorService
    {
        private IErrorRepository _errorRepository;
        public ErrorService(IErrorRepository errorRepository)
        {
            // Rejecting null here lets every later method call the repository without its own
            // check.
            if (errorRepository == null)
            {
                throw new System.ArgumentNullException("IErrorRepository == null");
            }

            _errorRepository = errorRepository;
        }

        /// <summary>
        /// The message is optional and is passed on unchanged together with the code.
        /// </summary>
        public IErrors GetErrorByCode(int errorCode, string message = "")
        {
            return _errorRepository.GetErrorByCode(errorCode, message);
        }

        public IErrors GetStartError(string message)
        {
            return _errorRepository.GetStartError(message);
        }

        public IErrors GetInviteError(LCDError lcdError)
        {
            return _errorRepository.GetInviteError(lcdError);
        }

        public IErrors GetTransactionError(LCDError lcdError)
        {
            return _errorRepository.GetTransactionError(lcdError);
        }

        public IErrors GetWalletSyncError(LCDError lcdError)
        {
            return _errorRepository.GetWalletSyncError(lcdError);
        }

        public IErrors GetLoadDataError()
        {
            return _errorRepository.GetLoadDataError();
        }

        public IErrors GetDebugErrorByCode(int errorCode)
        {
            return _errorRepository.GetDebugErrorByCode(errorCode);
        }

        /// <summary>
        /// The returned delegate resolves (code, reason) through GetErrorByCode only when
        /// errorCallback is set, then runs doneCallback, so done always follows the error report.
        /// Either callback may be null and is then skipped.
        /// </summary>
        public Action<int, string> CreateSupernovaErrorCallback(Action<IErrors> errorCallback, System.Action doneCallback)
        {
            return (code, reason) =>
            {
                if (errorCallback != null)
                {
                    var errors = GetErrorByCode(code, reason);
                    errorCallback(errors);
                }

                if (doneCallback != null)
                {
                    doneCallback();
                }
            };
        }

        public IErrors GetNotEnoughFoundsError()
        {
            return _errorRepository.GetNotEnoughFoundsError();
        }

    }
}
