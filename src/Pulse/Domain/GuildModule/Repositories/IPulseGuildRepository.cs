using BridaFen.GuildModule;
using BridaFen.GuildModule.Enums;
using BridaFen.GuildModule.Models;
using BridaFen.GuildModule.Models.Gamer;
using BridaFen.GuildModule.Models.MasterData;
using BridaFen.Pulse.Domain.Models;
using System;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.GuildModule.Repositories {
    /// <summary>
    /// Repository layer beneath IPulseGuildService. Its signatures differ from the service in
    /// ChangeRank, which takes a raw int rank, and in Detail, where allowCachedResponse is required
    /// and sits before the callbacks.
    /// </summary>
    public interface IPulseGuildRepository {
        /// <summary>
        /// Callback for when the gamer receives an updated guild.
        /// </summary>
        Action<IGuild>OnGuildUpdated { get; set; }
        /// <summary>
        /// Gamer's guild information.
        /// </summary>
        GamerGuild GamerGuild { get; }
        /// <summary>
        /// Guild permission for the gamer in this guild.
        /// </summary>
        IPermission GamerPermission { get; }
        /// <summary>
        /// Currently selected Pulse guild.
        /// </summary>
        IGuild Guild { get; }
        /// <summary>
        /// Returns a IEditableGuild to be used in editing Pulse guild.
        /// </summary>
        /// <param name="guild">Guild to be edited.</param>
        IEditableGuild GetEditableGuild(IGuild guild);
        /// <summary>
        /// Returns an empty IEditableGuild to be used in the creation of a new guild.
        /// </summary>
        IEditableGuild GetEmptyEditableGuild();
        /// <summary>
        /// All pulse guild icons.
        /// </summary>
        List<IGuildIcon> AllGuildIcons { get; }
        /// <summary>
        /// Returns the guild privilege associated with the given guild rank.
        /// </summary>
        /// <param name="rank">Rank used to retrieve the privileges.</param>
        IGuildPrivilege GetPrivilegeForRank(GuildRank rank);
        /// <summary>
        /// Returns the icon associated with the given id or null if it doesn't exist.
        /// </summary>
        /// <param name="id">Id associated with the icon.</param>
        IGuildIcon GetGuildIcon(long id);
        /// <summary>
        /// Returns a random icon for use as fallback assets.
        /// </summary>
        IGuildIcon GetRandomGuildIcon();
        /// <summary>
        /// Code that should be called in the implementation that actually calls BridaFen SDK to create guild.
        /// Except for the response type T, all lambda parameters are taken from IPublicGuildService in BridaFen SDK.
        /// </summary>
        /// <param name="name">New name of the guild to be created.</param>
        /// <param name="introduction">New guild introduction.</param>
        /// <param name="announcement">New guild announcement.</param>
        /// <param name="iconId">New guild icon.</param>
        /// <param name="locked">New guild privacy setting.</param>
        /// <param name="permissions">Permission dictionary.</param>
        /// <param name="successCallback">Callback to be notified of success on server response.</param>
        /// <param name="errorCallback">Callback to be notified of errors on server response.</param>
        /// <typeparam name="T">Network response type.</typeparam>
        void Create<T>(string name, string introduction, string announcement, long iconId, bool locked, Dictionary<string, Permission> permissions,
            Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new();
        /// <summary>
        /// Code that should be called in the implementation that actually calls BridaFen SDK to edit a guild.
        /// Except for the response type T, all lambda parameters are taken from IPublicGuildService in BridaFen SDK.
        /// </summary>
        /// <param name="introduction">New guild introduction.</param>
        /// <param name="announcement">New guild announcement.</param>
        /// <param name="iconId">New guild icon.</param>
        /// <param name="locked">New guild privacy setting.</param>
        /// <param name="permissions">Permission dictionary.</param>
        /// <param name="successCallback">Callback to be notified of success on server response.</param>
        /// <param name="errorCallback">Callback to be notified of errors on server response.</param>
        /// <typeparam name="T">Network response type.</typeparam>
        void Edit<T>(string introduction, string announcement, long iconId, bool locked, Dictionary<string, Permission> permissions,
            Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new();
        /// <summary>
        /// Code that should be called in the implementation that actually calls BridaFen SDK to refresh gamer's guild.
        /// Except for the response type T, all lambda parameters are taken from IGuildService in BridaFen SDK.
        /// </summary>
        /// <param name="successCallback">Callback to be notified of success on server response.</param>
        /// <param name="errorCallback">Callback to be notified of errors on server response.</param>
        /// <typeparam name="T">Network response type.</typeparam>
        void Refresh<T>(Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new();
        /// <summary>
        /// Code that should be called in the implementation that actually calls BridaFen SDK to search guilds.
        /// Except for the response type T, all lambda parameters are taken from IPublicGuildService in BridaFen SDK.
        /// </summary>
        /// <param name="name">Name to be used in the search.</param>
        /// <param name="successCallback">Callback to be notified of success on server response.</param>
        /// <param name="errorCallback">Callback to be notified of errors on server response.</param>
        /// <typeparam name="T">Network response type.</typeparam>
        void Search<T>(string name, Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new();
        /// <summary>
        /// Code that should be called in the implementation that actually calls BridaFen SDK to join a guild.
        /// Except for the response type T, all lambda parameters are taken from IPublicGuildService in BridaFen SDK.
        /// </summary>
        /// <param name="guildId">Id of the guild to join.</param>
        /// <param name="successCallback">Callback to be notified of success on server response.</param>
        /// <param name="errorCallback">Callback to be notified of errors on server response.</param>
        /// <typeparam name="T">Network response type.</typeparam>
        void Join<T>(long guildId, Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new();
        /// <summary>
        /// Code that should be called in the implementation that actually calls BridaFen SDK to kick a member.
        /// Except for the response type T, all lambda parameters are taken from IGuildService in BridaFen SDK.
        /// </summary>
        /// <param name="memberId">Id of the member to kick out.</param>
        /// <param name="successCallback">Callback to be notified of success on server response.</param>
        /// <param name="errorCallback">Callback to be notified of errors on server response.</param>
        /// <typeparam name="T">Network response type.</typeparam>
        void Kick<T>(long memberId, Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new();
        /// <summary>
        /// Code that should be called in the implementation that actually calls BridaFen SDK to leave a guild.
        /// Except for the response type T, all lambda parameters are taken from IGuildService in BridaFen SDK.
        /// </summary>
        /// <param name="successCallback">Callback to be notified of success on server response.</param>
        /// <param name="errorCallback">Callback to be notified of errors on server response.</param>
        /// <typeparam name="T">Network response type.</typeparam>
        void Leave<T>(Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new();
        /// <summary>
        /// Code that should be called in the implementation that actually calls BridaFen SDK to get recomended guilds.
        /// Except for the response type T, all lambda parameters are taken from IPublicGuildService in BridaFen SDK.
        /// </summary>
        /// <param name="successCallback">Callback to be notified of success on server response.</param>
        /// <param name="errorCallback">Callback to be notified of errors on server response.</param>
        /// <typeparam name="T">Network response type.</typeparam>
        void Recommend<T>(Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new();
        /// <summary>
        /// Code that should be called in the implementation that actually calls BridaFen SDK to change rank.
        /// Except for the response type T, all lambda parameters are taken from IGuildService in BridaFen SDK.
        /// </summary>
        /// <param name="memberId">Id of the member to change rank to.</param>
        /// <param name="rank">Id of the new rank.</param>
        /// <param name="successCallback">Callback to be notified of success on server response.</param>
        /// <param name="errorCallback">Callback to be notified of errors on server response.</param>
        /// <typeparam name="T">Network response type.</typeparam>
        void ChangeRank<T>(long memberId, int rank, Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new();
        /// <summary>
        /// Accepts or rejects the given guild.
        /// </summary>
        /// <param name="guildId">Guild id of the new guild.</param>
        /// <param name="accept">Whether to accept the guild or not.</param>
        /// <param name="successCallback">Callback to be notified of success on server response.</param>
        /// <param name="errorCallback">Callback to be notified of errors on server response.</param>
        /// <typeparam name="T">Network response type.</typeparam>
        void Process<T>(long guildId, bool accept, Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new();
        /// <summary>
        /// Code that should be called in the implementation that actually calls BridaFen SDK to get the details of a guild.
        /// Except for the response type T, all lambda parameters are taken from IGuildService in BridaFen SDK.
        /// </summary>
        /// <param name="guildId">Guild id of the new guild.</param>
        /// <param name="allowCachedResponse">Allow an old cached response from the BridaFen SDK layer.</param>
        /// <param name="successCallback">Callback to be notified of success on server response.</param>
        /// <param name="errorCallback">Callback to be notified of errors on server response.</param>
        /// <typeparam name="T">Network response type.</typeparam>
        void Detail<T>(long guildId, bool allowCachedResponse, Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new();
    }
}
