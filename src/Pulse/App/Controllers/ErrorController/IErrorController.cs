/*
 * Declares error handling: ProcessError takes an error, an optional fallback action and an action
 * to force, which defaults to ErrorAction.NONE; Restart takes no input.
 */
using System;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.ErrorController
{
    public interface IErrorController
    {
        void Restart();
        void ProcessError(IErrors error, Action defaultAction = null, ErrorConstants.ErrorAction forcedAction = ErrorConstants.ErrorAction.NONE);
    }
}
