/*
 * Pre-login and login calls with typed success callbacks and optional error callbacks, plus a
 * read-only FirstTimeUser flag.
 */
using BridaFen.Pulse.Domain.Models;
using System;

namespace BridaFen.Pulse.Domain.LoginModule.Repositories {
    public interface ILoginRepository {

        /// <summary>
        /// Unlike Login, this places no class constraint on T.
        /// </summary>
        void PreLogin<T>(Action<T> successCallback, Action<IErrors> errorCallback = null);

        void Login<T>(Action<T> successCallback, Action<IErrors> errorCallback = null)
            where T : class;

        bool FirstTimeUser { get; }

    }
}
