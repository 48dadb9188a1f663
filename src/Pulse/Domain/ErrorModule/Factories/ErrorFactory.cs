/*
 * Builds error objects in code for cases that have no master data entry.
 */
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using System;
using ThriftMasterData;

namespace BridaFen.Pulse.Domain.ErrorModule.Factories
{
    public class ErrorFactory : IErrorFactory
    {

        public ErrorFactory()
        {
        }

        /// <summary>
        /// The message becomes NameLK, the action is stored as its integer value, and the
        /// localization service is attached to the new error.
        /// </summary>
        public IErrors CreateError(int errorCode, string message, ErrorConstants.ErrorAction action, ILocalizationService localizationService)
        { 
            var error = new Errors();
            error.Action = (int)action;
            error.ErrorCode = errorCode;
            error.NameLK = message;
            error.SetLocalizationService(localizationService);

            return error;
        }

        /// <summary>
        /// Error code -1, an empty name and the NONE action, which means no action is taken; no
        /// localization service is attached.
        /// </summary>
        public IErrors CreateNoActionError()
        {
            var error = new Errors();
            error.Action = (int)ErrorConstants.ErrorAction.NONE;
            error.ErrorCode = -1;
            error.NameLK = string.Empty;

            return error;
        }
    }
}
