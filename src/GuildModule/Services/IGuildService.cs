/*
 * Guild service layer. It offers the same eleven actions as IGuildRepository, with matching
 * parameters and success and error callbacks. The difference is that T is constrained to
 * GuildResponseBase instead of JsonPatchUpdatable. The OnGuildMemberUpdated and OnGuildUpdated
 * events let listeners follow member and guild changes without holding a callback.
 */
using BridaFen.GuildModule.Models;
using System;
using System.Collections.Generic;

namespace BridaFen.GuildModule.Services {
    public interface IGuildService {
        /// <summary>
        /// Both events carry interface types, IGuildMember and IGuild, rather than concrete
        /// classes.
        /// </summary>
        event Action<IGuildMember> OnGuildMemberUpdated;
        event Action<IGuild> OnGuildUpdated;

        void Create<T>(string name, string introduction, string announcement, long iconId, bool locked,
            Dictionary<string, Permission> permissions, Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new();
        void Edit<T>(string introduction, string announcement, long iconId, bool locked,
            Dictionary<string, Permission> permissions, Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new();
        /// <summary>
        /// Refresh, Leave and Recommend take no input besides their two callbacks.
        /// </summary>
        void Refresh<T>(Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new();
        void Search<T>(string name, Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new();
        void Join<T>(long guildId, Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new();
        void Kick<T>(long memberId, Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new();
        void Leave<T>(Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new();
        void Recommend<T>(Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new();
        void ChangeRank<T>(long memberId, int rank, Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new();
        void Process<T>(long guildId, bool accept, Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new();
        void Detail<T>(long guildId, Action<T> successCallback, Action<int, string> errorCallback) where T : GuildResponseBase, new();
    }
}
