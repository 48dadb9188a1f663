/*
 * Wraps the guild repository and announces guild state changes through two events before handing
 * replies to callers. Create, join, kick, change rank, process and refresh raise the member event
 * and then the guild event. Edit raises only the guild event. Search, leave, recommend and detail
 * go straight to the repository and raise nothing. A failed refresh raises the guild event with
 * null. Wherever events are raised, subscribers see the new state before the caller's success
 * callback runs.
 */
using System;
using System.Collections.Generic;
using BridaFen.GuildModule.Enums;
using BridaFen.GuildModule.Models;
using BridaFen.GuildModule.Models.Gamer;
using BridaFen.GuildModule.Repositories;
using BridaFen.Supernova.Client;
using UnityEngine;

namespace BridaFen.GuildModule.Services
{
    public class GuildService : IGuildService
    {
        private IGuildRepository guildRepository;
        
        public GuildService (IGuildRepository guildRepository)
        {
            this.guildRepository = guildRepository;
        }

        /// <summary>
        /// Raised with the reply's Member, which comes from the self entry and is null if the
        /// server omitted it.
        /// </summary>
        public event Action<IGuildMember> OnGuildMemberUpdated;
        /// <summary>
        /// Raised with the reply's Guild, or with null after a refresh fails.
        /// </summary>
        public event Action<IGuild> OnGuildUpdated;

        #region Implement IGuildService

        public void Create<T>(string name, string introduction, string announcement, long iconId, bool locked, Dictionary<string, Permission> permissions, Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new()
        {
            guildRepository.Create<T> (name, introduction, announcement, iconId, locked, permissions, (response) => {
                UpdateBoth<T>(response, successCallback);
            },errorCallback);
        }

        public void Edit<T>(string introduction, string announcement, long iconId, bool locked, Dictionary<string, Permission> permissions, Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new()
        {
            guildRepository.Edit<T>(introduction, announcement, iconId, locked, permissions, (response) => {
                // Edit goes through UpdateGuild, so only OnGuildUpdated fires and member data is
                // not republished.
                UpdateGuild<T>(response, successCallback);
            },errorCallback);
        }

        public void Refresh<T>(Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new()
        {
            guildRepository.Refresh<T>( (response) => {
                UpdateBoth<T>(response, successCallback);
            },(int code,string message) => {
                // Only refresh routes its error through CleanAfterError; every other call passes
                // errorCallback straight through, leaving listeners' guild state untouched on
                // failure.
                CleanAfterError(code, message, errorCallback);
            });
        }

        public void Search<T>(string name, Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new()
        {
            guildRepository.Search<T>(name, successCallback, errorCallback);
        }

        public void Join<T>(long guildId, Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new()
        {
            guildRepository.Join<T>(guildId,  (response) => {
                UpdateBoth<T>(response, successCallback);
            },errorCallback);
        }

        public void Kick<T>(long memberId, Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new()
        {
            guildRepository.Kick<T>(memberId, (response) => {
                UpdateBoth<T>(response, successCallback);
            }, errorCallback);
        }

        public void Leave<T>(Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new()
        {
            // Leave raises no events, so listeners keep the old guild and member until another
            // call, such as refresh, updates them.
            guildRepository.Leave<T>(successCallback,errorCallback);
        }

        public void Recommend<T>(Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new()
        {
            guildRepository.Recommend<T>(successCallback, errorCallback);
        }

        public void ChangeRank<T>(long memberId, int rank, Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new()
        {
            guildRepository.ChangeRank<T>(memberId, rank, (response) => {
                UpdateBoth<T>(response, successCallback);
            },errorCallback);
        }

        public void Process<T>(long guildId, bool accept, Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new()
        {
            guildRepository.Process<T> (guildId, accept, (response) => {
                UpdateBoth<T>(response, successCallback);
            },errorCallback);
        }

        public void Detail<T>(long guildId, Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new()
        {
            guildRepository.Detail<T>(guildId, successCallback,errorCallback);
        }

        #endregion

        #region Util

        /// <summary>
        /// Binds an update routine such as UpdateBoth to a success callback, producing one
        /// Action&lt;T&gt; that runs the update with that callback when a reply arrives.
        /// </summary>
        internal Action<T> CreateUpdateAfterSuccessCallback<T> (Action<T,Action<T>> updateCallback,Action<T> successCallback) where T : GuildResponseBase,new() {
            return new Action<T> ((resp) => {
                updateCallback(resp,successCallback);
            });
        }

        /// <summary>
        /// Publishes a null guild first, then reports the error code and message to the caller if a
        /// callback was given.
        /// </summary>
        internal void CleanAfterError(int code, string message,Action<int,string> errorCallback ) {
            if (OnGuildUpdated != null) {
                OnGuildUpdated (null);
            }
            if (errorCallback != null) {
                errorCallback(code,message);
            }
        }

        /// <summary>
        /// Works like UpdateBoth minus the member event; a null successCallback just skips the last
        /// step.
        /// </summary>
        internal void UpdateGuild<T>(T response, Action<T> successCallback) where T : GuildResponseBase,new() {
            if (OnGuildUpdated != null) {
                OnGuildUpdated(response.Guild);
            }
            if (successCallback != null) {
                successCallback(response);
            }
        }

        /// <summary>
        /// The order matters: member event, then guild event, then the caller. For example, after a
        /// join, a listener that reads member and guild is already current when successCallback
        /// runs.
        /// </summary>
        internal void UpdateBoth<T>(T response, Action<T> successCallback) where T : GuildResponseBase,new() {
            if (OnGuildMemberUpdated != null) {
                OnGuildMemberUpdated(response.Member);
            }
            if (OnGuildUpdated != null) {
                OnGuildUpdated(response.Guild);
            }
            if (successCallback != null) {
                successCallback(response);
            }
        }
        #endregion
    }
}
