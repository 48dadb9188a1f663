/*
 * Declares how the client sends GET and POST requests to the server and gets a typed reply through
 * a success or error callback. Each request can name a raw endpoint, with optional extra query
 * pairs, or pass a prepared request object. Callers assign the Action properties to react when the
 * server asks for a binary update, restart, quit, retry or token refresh.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.Network.Services
{
    public interface IServerCommunicationService 
    {
        Action<int, string, Action> OnDataModelUpdated { get; set; }
        Action<IErrors> OnAskForBinaryUpdate { get; set; }
        Action<IErrors> OnAskForRestart { get; set; }
        Action<IErrors> OnAskForQuit { get; set; }
        Action<IErrors, Action> OnAskForRetry { get; set; }
        Action<Action> OnAskForTokenRefresh { get; set; }
        /// <summary>
        /// Nullable, so a missing master data version can be told apart from any real integer
        /// version.
        /// </summary>
        int? MasterDataVersion { get; }

        void SupernovaGetRequest<T>(string endpoint, Action<T> successCallback, Action<IErrors> errorCallback,
            Dictionary<string, string> additionalQueries = null) where T : BaseResponse, new();

        void SupernovaGetRequest<T>(BaseRequest request, Action<T> successCallback, Action<IErrors> errorCallback)
            where T : BaseResponse, new();

        void SupernovaPostRequest<T>(string endpoint, object postData, Action<T> successCallback,
            Action<IErrors> errorCallback, Dictionary<string, string> additionalQueries = null)
            where T : BaseResponse, new();

        void SupernovaPostRequest<T>(BaseRequest request, Action<T> successCallback, Action<IErrors> errorCallback)
            where T : BaseResponse, new();

        void SetMasterDataVersion(int masterDataVersion);

        void Reset();

        void ResetConfigs();
    }
}
