/*
 * Exposes pre-login, login and the first-time-user flag as a service by forwarding every call to
 * the login repository. It adds a class constraint on the response type.
 */
using System;
using BridaFen.Pulse.Domain.LoginModule.Repositories;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.LoginModule.Services
{
    public class LoginService : ILoginService
    {
        private ILoginRepository _loginRequestsRepository;

        public LoginService(ILoginRepository loginRequestsRepository)
        {
            _loginRequestsRepository = loginRequestsRepository;
        }

        public void PreLogin<T>(Action<T> successCallback, Action<IErrors> errorCallback = null) where T : class
        {
            _loginRequestsRepository.PreLogin(successCallback, errorCallback);
        }

        public void Login<T>(Action<T> successCallback, Action<IErrors> errorCallback = null) where T : class
        {
            _loginRequestsRepository.Login(successCallback, errorCallback);
        }

        #region ILoginService implementation
        /// <summary>
        /// Reflects the last successful pre-login in the repository, so it is only meaningful after
        /// PreLogin has completed.
        /// </summary>
        public bool FirstTimeUser { get { return _loginRequestsRepository.FirstTimeUser; } }
        #endregion
    }
}
