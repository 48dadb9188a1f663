/*
 * Service-layer login contract in which both PreLogin and Login constrain T to reference types and
 * error callbacks default to null.
 */
using BridaFen.Pulse.Domain.Models;
using System;

namespace BridaFen.Pulse.Domain.LoginModule.Services {
    public interface ILoginService {
        void PreLogin<T>(Action<T> successCallback, Action<IErrors> errorCallback = null)
            where T : class;

        void Login<T>(Action<T> successCallback, Action<IErrors> errorCallback = null)
            where T : class;

        bool FirstTimeUser { get; }

    }
}
