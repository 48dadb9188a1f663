/*
 * Sends guild requests to the Supernova service and turns its replies into typed callbacks. Each
 * public method builds a request through the injected factory. Most then issue a POST with the
 * request object as the body; search, recommend and detail instead issue a GET that carries only
 * the request's extra queries. Replies arrive wrapped in SupernovaResponseData, and a small
 * adapter unwraps the Result before calling the caller's success callback, while error callbacks
 * pass through untouched. The repository holds only its two injected collaborators, so each call
 * stands on its own.
 */
using System;
using System.Collections.Generic;
using BridaFen.GuildModule.Factories;
using BridaFen.GuildModule.Models;
using BridaFen.Supernova.Client;
using UnityEngine;

namespace BridaFen.GuildModule.Repositories
{
    public class GuildRepository : IGuildRepository
    {
        private ISupernovaService _supernovaService;
        private IGuildRequestFactory guildRequestFactory;
        
        public GuildRepository (ISupernovaService supernovaService, IGuildRequestFactory guildRequestFactory)
		{
            this.guildRequestFactory = guildRequestFactory;
			_supernovaService = supernovaService;
		}

        /// <summary>
        /// Adapts a caller's Action&lt;T&gt; to the service's wrapped callback: on success the
        /// Result is unwrapped and forwarded. Passing a null successCallback discards the reply
        /// without throwing.
        /// </summary>
        private Action<SupernovaResponseData<T>> CreateSuperNovaSuccessCallback<T>(Action<T> successCallback) where T : JsonPatchUpdatable,new() {
            return new Action<SupernovaResponseData<T>>((resp)=>{
                if (successCallback != null) {
                    successCallback (resp.Result);
                }   
            });
        }

        #region Implement IGuildRepository

        public void Create<T>(string name, string introduction, string announcement, long iconId, bool locked, Dictionary<string, Permission> permissions, Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new()
        {
            // The factory's generic argument is the concrete request class, so Path, the body and
            // AdditionalQueries are all read from a correctly typed object.
            var req = guildRequestFactory.CreateGuildRequest<CreateGuildRequest>(name, introduction, announcement, iconId, locked, permissions);
            // AdditionalQueries is passed even for body requests; for create it stays whatever
            // BaseRequest leaves it, since this request's constructor never sets it.
            _supernovaService.SupernovaPostRequest(req.Path, req, CreateSuperNovaSuccessCallback<T> (successCallback),errorCallback, req.AdditionalQueries);
        }

        public void Edit<T>(string introduction, string announcement, long iconId, bool locked, Dictionary<string, Permission> permissions, Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new()
        {
            var req = guildRequestFactory.EditGuildRequest<EditGuildRequest>(introduction, announcement, iconId, locked, permissions);
            _supernovaService.SupernovaPostRequest(req.Path, req, CreateSuperNovaSuccessCallback<T> (successCallback),errorCallback,req.AdditionalQueries); 
        }

        public void Refresh<T>(Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new()
        {
            // Refresh has no fields, yet it is still posted with the empty request as its body.
            var req = guildRequestFactory.RefreshGuildRequest<RefreshGuildRequest>();
            _supernovaService.SupernovaPostRequest(req.Path, req, CreateSuperNovaSuccessCallback<T> (successCallback),errorCallback, req.AdditionalQueries);
        }

        public void Search<T>(string name, Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new()
        {
            var req = guildRequestFactory.SearchGuildRequest<SearchGuildRequest>(name);
            // Search goes by GET with no body, so the name reaches the server only through the
            // query dictionary that SearchGuildRequest fills.
            _supernovaService.SupernovaGetRequest(req.Path, CreateSuperNovaSuccessCallback<T> (successCallback),errorCallback,req.AdditionalQueries);
        }

        public void Join<T>(long guildId, Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new()
        {
            var req = guildRequestFactory.JoinGuildRequest<JoinGuildRequest>(guildId);
            _supernovaService.SupernovaPostRequest(req.Path, req, CreateSuperNovaSuccessCallback<T> (successCallback),errorCallback, req.AdditionalQueries);
        }

        public void Kick<T>(long memberId, Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new()
        {
            var req = guildRequestFactory.KickGuildRequest<KickGuildRequest>(memberId);
            _supernovaService.SupernovaPostRequest(req.Path, req, CreateSuperNovaSuccessCallback<T> (successCallback),errorCallback,req.AdditionalQueries);
        }

        public void Leave<T>(Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new()
        {
            var req = guildRequestFactory.LeaveGuildRequest<LeaveGuildRequest>();
            _supernovaService.SupernovaPostRequest(req.Path, req, CreateSuperNovaSuccessCallback<T> (successCallback),errorCallback, req.AdditionalQueries);
        }

        public void Recommend<T>(Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new()
        {
            var req = guildRequestFactory.RecommendGuildRequest<RecommendGuildRequest>();
            // Like search and detail, recommend uses GET and sends no request body.
            _supernovaService.SupernovaGetRequest(req.Path, CreateSuperNovaSuccessCallback<T> (successCallback),errorCallback,req.AdditionalQueries);
        }

        public void ChangeRank<T>(long memberId, int rank, Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new()
        {
            // memberId becomes the request's Id and rank its Rank; the response type T is chosen
            // independently of the request type.
            var req = guildRequestFactory.ChangeRankGuildRequest <ChangeRankGuildRequest>(memberId, rank);
            _supernovaService.SupernovaPostRequest(req.Path, req, CreateSuperNovaSuccessCallback<T> (successCallback),errorCallback,req.AdditionalQueries);
        }

        public void Process<T>(long guildId, bool accept, Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new()
        {
            var req = guildRequestFactory.ProcessGuildRequest<ProcessGuildRequest>(guildId, accept);
            // guildId and accept reach the server in the posted body as id and accept.
            _supernovaService.SupernovaPostRequest(req.Path, req, CreateSuperNovaSuccessCallback<T> (successCallback),errorCallback,req.AdditionalQueries);
        }

        public void Detail<T>(long guildId, Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new()
        {
            var req = guildRequestFactory.DetailGuildRequest<DetailGuildRequest>(guildId);
            // Detail's id reaches the server through the query string set in DetailGuildRequest,
            // since a GET sends no body.
            _supernovaService.SupernovaGetRequest(req.Path, CreateSuperNovaSuccessCallback<T> (successCallback),errorCallback,req.AdditionalQueries);
        }

        #endregion
    }
}
