/*
 * Sends the pre-login and login requests through the server communication service and passes the
 * typed responses to the caller's callback. Pre-login also records whether the server reports an
 * inactive user, which is exposed as FirstTimeUser.
 */
using System;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;


namespace BridaFen.Pulse.Domain.LoginModule.Repositories
{
    public class LoginRepository : ILoginRepository
    {
        private IServerCommunicationService _serverCommunicationService;

        public LoginRepository(IServerCommunicationService serverCommunicationService)
        {
            _serverCommunicationService = serverCommunicationService;
        }

        public void PreLogin<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback = null)
        {
            var request = new PreLoginRequest();
            _serverCommunicationService.SupernovaGetRequest<PreLoginResponse>(request, result =>
            {
                var response = result;
                // The cast only succeeds when the caller's Action<T> can accept a
                // PreLoginResponse; otherwise it yields null and the success callback is skipped
                // without notice.
                Action<PreLoginResponse> callback = onSuccessCallback as Action<PreLoginResponse>;
                if (callback != null)
                {
                    // FirstTimeUser is updated only when the callback cast succeeds, so a skipped
                    // callback leaves the previous value in place.
                    FirstTimeUser = !response.ActiveUser;
                    callback(response);
                }
            }, onErrorCallback);
        }

        public void Login<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback = null) where T : class
        {
            var request = new LoginRequest();
            _serverCommunicationService.SupernovaGetRequest<LoginResponse>(request, result =>
            {
                var response = result;
                // Same rule as PreLogin: the success callback runs only when T can receive a
                // LoginResponse.
                Action<LoginResponse> callback = onSuccessCallback as Action<LoginResponse>;
                if (callback != null)
                {
                    callback(response);
                }
            }, onErrorCallback);
        }

        #region ILoginService implementation
        /// <summary>
        /// Defaults to false until a pre-login succeeds with a usable callback.
        /// </summary>
        public bool FirstTimeUser { get; private set; }
        #endregion
    }
}
