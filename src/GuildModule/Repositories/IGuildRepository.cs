/*
 * Backend guild calls, one per action, all shaped the same way. A result comes back through a
 * success callback typed by T. A failure comes back through an error callback with an int code and
 * a string message. T must derive from JsonPatchUpdatable and have a parameterless constructor, so
 * an implementation can create the result object itself.
 */
using BridaFen.Supernova.Client;
using System;
using System.Collections.Generic;
using BridaFen.GuildModule.Models;

namespace BridaFen.GuildModule.Repositories {
	public interface IGuildRepository {
		/// <summary>
		/// Create is the only action whose settings include a guild name; Search takes a name as
		/// its query.
		/// </summary>
		void Create<T>(string name, string introduction, string announcement, long iconId, bool locked, Dictionary<string, BridaFen.GuildModule.Models.Permission> permissions, Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new();
		void Edit<T>(string introduction, string announcement, long iconId, bool locked, Dictionary<string, BridaFen.GuildModule.Models.Permission> permissions, Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new();
		void Refresh<T>(Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new();
		void Search<T>(string name, Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new();
		void Join<T>(long guildId, Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new();
		void Kick<T>(long memberId, Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new();
		void Leave<T>(Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new();
		void Recommend<T>(Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new();
		/// <summary>
		/// rank is an int here, not a GuildRank, so callers that hold a rank must convert it before
		/// calling.
		/// </summary>
		void ChangeRank<T>(long memberId, int rank, Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new();
		void Process<T>(long guildId, bool accept, Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new();
		void Detail<T>(long guildId, Action<T> successCallback, Action<int, string> errorCallback) where T : JsonPatchUpdatable, new();
	}
}
