/*
 * Thin service over the guild repository that shapes requests and responses before delegating.
 * Create and Edit strip the permission entries of four fixed ranks from the caller's dictionary
 * before sending. Search and Recommend sort the returned guilds by member count, largest first,
 * before the caller sees them. ChangeRank converts the rank enum to an int, and Detail moves the
 * cache flag last with a default of false. All other members pass straight through to the
 * repository.
 */
using System;
using System.Collections.Generic;
using BridaFen.GuildModule;
using BridaFen.GuildModule.Enums;
using BridaFen.GuildModule.Models;
using BridaFen.GuildModule.Models.Gamer;
using BridaFen.GuildModule.Models.MasterData;
using BridaFen.Pulse.Domain.GuildModule.Repositories;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GuildModule.Services
{
	public class PulseGuildService : IPulseGuildService
	{
		private IPulseGuildRepository _guildRepository;

		public PulseGuildService(IPulseGuildRepository guildRepository)
		{
			if(guildRepository == null)
			{
				throw new ArgumentNullException("IPulseGuildRepository == null");
			}

			_guildRepository = guildRepository;
		}

		/// <summary>
		/// Sorts the response's Guilds array in place, highest MemberCount first. Counts 5, 12, 8
		/// become 12, 8, 5. Array.Sort is unstable, so guilds with equal counts keep no fixed
		/// order. The wrapper itself is never null, so the repository caches the response even when
		/// the caller passed no callback.
		/// </summary>
		private Action<T> CrateSortGuildsCallback<T>(Action<T> successCallback) where T : GuildResponseBase, new()
		{
			return delegate(T guildResponse)
			{
				if (successCallback != null)
				{
					Array.Sort(guildResponse.Guilds, delegate(Guild guild1, Guild guild2)
					{
						return guild2.MemberCount.CompareTo(guild1.MemberCount);
					});

					successCallback(guildResponse);
				}
			};
		}

		/// <summary>
		/// Mutates the caller's dictionary in place. Removing a key that is absent does nothing,
		/// and entries under any other key are kept and sent.
		/// </summary>
		private static void FilterPermissions(Dictionary<string, Permission> permissions)
		{
			if(permissions != null)
			{
				permissions.Remove(GuildEnumExtensions.GetPermissionKey(GuildRank.Captain));
				permissions.Remove(GuildEnumExtensions.GetPermissionKey(GuildRank.Leader));
				permissions.Remove(GuildEnumExtensions.GetPermissionKey(GuildRank.Member));
				permissions.Remove(GuildEnumExtensions.GetPermissionKey(GuildRank.None));
			}
		}

		public Action<IGuild> OnGuildUpdated
		{
			get { return _guildRepository.OnGuildUpdated; }
			set { _guildRepository.OnGuildUpdated = value; }
		}

		public GamerGuild GamerGuild
		{
			get { return _guildRepository.GamerGuild; }
		}

		public IPermission GamerPermission
		{
			get { return _guildRepository.GamerPermission; }
		}

		public IGuild Guild
		{
			get { return _guildRepository.Guild; }
		}

		public IEditableGuild GetEditableGuild(IGuild guild)
		{
			return _guildRepository.GetEditableGuild(guild);
		}

		public IEditableGuild GetEmptyEditableGuild()
		{
			return _guildRepository.GetEmptyEditableGuild();
		}

		/// <summary>
		/// Always reads the Officer rank permission. guild must be non-null.
		/// </summary>
		public IPermission GetEditablePermission(IGuild guild)
		{
			return guild.GetPermission(GuildRank.Officer);
		}

		public List<IGuildIcon> AllGuildIcons
		{
			get { return _guildRepository.AllGuildIcons; }
		}

		public IGuildPrivilege GetPrivilegeForRank(GuildRank rank)
		{
			return _guildRepository.GetPrivilegeForRank(rank);
		}

		public IGuildIcon GetGuildIcon(long id)
		{
			return _guildRepository.GetGuildIcon(id);
		}

		public IGuildIcon GetRandomGuildIcon()
		{
			return _guildRepository.GetRandomGuildIcon();
		}

		public void Create<T>(string name, string introduction, string announcement, long iconId, bool locked,
			Dictionary<string, Permission> permissions, Action<T> successCallback, Action<IErrors> errorCallback)
			where T : GuildResponseBase, new()
		{
			FilterPermissions(permissions);

			_guildRepository.Create(name, introduction, announcement, iconId, locked, permissions, successCallback, errorCallback);
		}

		/// <summary>
		/// The dictionary taken from guild.Permissions is the one that FilterPermissions edits.
		/// </summary>
		public void Create<T>(IGuild guild, Action<T> successCallback, Action<IErrors> errorCallback)
			where T : GuildResponseBase, new()
		{
			Create(guild.Name, guild.Introduction, guild.Announcement, guild.IconId, guild.Locked, guild.Permissions,
				successCallback, errorCallback);
		}

		public void Edit<T>(string introduction, string announcement, long iconId, bool locked, Dictionary<string, Permission> permissions,
			Action<T> successCallback, Action<IErrors> errorCallback)
			where T : GuildResponseBase, new()
		{
			FilterPermissions(permissions);

			_guildRepository.Edit(introduction, announcement, iconId, locked, permissions, successCallback, errorCallback);
		}

		public void Edit<T>(IGuild guild, Action<T> successCallback, Action<IErrors> errorCallback)
			where T : GuildResponseBase, new()
		{
			Edit(guild.Introduction, guild.Announcement, guild.IconId, guild.Locked, guild.Permissions,
				successCallback, errorCallback);
		}

		public void Refresh<T>(Action<T> successCallback, Action<IErrors> errorCallback)
			where T : GuildResponseBase, new()
		{
			_guildRepository.Refresh(successCallback, errorCallback);
		}

		public void Search<T>(string name, Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new()
		{
			_guildRepository.Search(name, CrateSortGuildsCallback(successCallback),
				errorCallback);
		}

		public void Join<T>(long guildId, Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new()
		{
			_guildRepository.Join(guildId, successCallback, errorCallback);
		}

		public void Kick<T>(long memberId, Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new()
		{
			_guildRepository.Kick(memberId, successCallback, errorCallback);
		}

		public void Leave<T>(Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new()
		{
			_guildRepository.Leave(successCallback, errorCallback);
		}

		public void Recommend<T>(Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new()
		{
			_guildRepository.Recommend(CrateSortGuildsCallback(successCallback), errorCallback);
		}

		public void ChangeRank<T>(long memberId, GuildRank rank, Action<T> successCallback, Action<IErrors> errorCallback) where T : GuildResponseBase, new()
		{
			// The repository takes the rank as an int, so the enum is cast here.
			_guildRepository.ChangeRank(memberId, (int) rank, successCallback, errorCallback);
		}

		public void Process<T>(long guildId, bool accept, Action<T> successCallback, Action<IErrors> errorCallback)
			where T : GuildResponseBase, new()
		{
			_guildRepository.Process(guildId, accept, successCallback, errorCallback);
		}

		/// <summary>
		/// allowCachedResponse comes last and defaults to false, so callers get a server call
		/// unless they opt in.
		/// </summary>
		public void Detail<T>(long guildId, Action<T> successCallback, Action<IErrors> errorCallback, bool allowCachedResponse = false) 
			where T : GuildResponseBase, new()
		{
			_guildRepository.Detail(guildId, allowCachedResponse, successCallback, errorCallback);
		}
	}
}
