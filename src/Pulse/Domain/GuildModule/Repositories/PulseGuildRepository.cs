/*
 * Forwards every guild server operation through the server thread pool and keeps the current
 * gamer's guild state in step with updates pushed by the guild service. Each operation wraps its
 * success callback with CreateGuildSuccessCallback. That wrapper stamps lastRequest, stores the
 * response as the single cached response, clears cachedDetailGuildId, calls the caller and then
 * signals the pool job as done. Errors go through the error service with the same done callback.
 * Detail adds an inner wrapper that sets cachedDetailGuildId after that clearing, which is what
 * lets a later Detail answer from the cache. Icon and privilege lookups read master data directly
 * and do not use the pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.GuildModule;
using BridaFen.GuildModule.Enums;
using BridaFen.GuildModule.Models;
using BridaFen.GuildModule.Models.Gamer;
using BridaFen.GuildModule.Models.MasterData;
using BridaFen.GuildModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GuildModule.Factories;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.TimeModule.Utils;
using BridaFen.Pulse.Infrastructure.Services.ServerThreadPoolModule;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Supernova.Client;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GuildModule.Repositories
{
	/// <summary>
	/// Wraps the guild service so every server call runs through the server thread pool, and
	/// mirrors guild and member updates onto the current gamer. Each successful call also becomes
	/// the single cached response; Detail reuses it only when it came from Detail for the same guild.
	/// </summary>
	public class PulseGuildRepository : IPulseGuildRepository
	{
		private IGuildService _guildService;
		private IPulseGuildFactory _guildFactory;
		private IErrorService _errorService;
		private IGamerService _gamerService;
		private IDataModelService _dataModelService;
		private IServerThreadPoolService _serverThreadPoolService;
		private IKeyValueService _keyValueService;

		/// <summary>
		/// Server-time UTC of the last successful response that had a caller callback.
		/// DateTime.MinValue means nothing has succeeded yet, and Detail treats that as "no cache".
		/// </summary>
		private DateTime lastRequest;

		/// <summary>
		/// Holds only the most recent successful response of any kind, not just Detail responses;
		/// cachedDetailGuildId tells which guild's Detail it is, if any.
		/// </summary>
		private GuildResponseBase cachedGuildResponse;

		/// <summary>
		/// Null unless the cached response came from Detail. Any other successful call resets it to
		/// null.
		/// </summary>
		private long? cachedDetailGuildId;

		public PulseGuildRepository(IGuildService guildService, IPulseGuildFactory guildFactory,
			IServerThreadPoolService serverThreadPoolService,
			IErrorService errorService, IGamerService gamerService, IDataModelService dataModelService,
			IKeyValueService keyValueService)
		{
			// Each dependency is checked before any field is set, so a half-built repository is
			// never registered for events. The string given to each exception becomes its
			// parameter name.
			if (guildService == null)
			{
				throw new ArgumentNullException("IGuildService == null");
			}

			if (guildFactory == null)
			{
				throw new ArgumentNullException("IPulseGuildFactory == null");
			}

			if (errorService == null)
			{
				throw new ArgumentNullException("IErrorService == null");
			}

			if (gamerService == null)
			{
				throw new ArgumentNullException("IGamerService == null");
			}

			if (dataModelService == null)
			{
				throw new ArgumentNullException("IDataModelService == null");
			}

			if (serverThreadPoolService == null)
			{
				throw new ArgumentNullException("IServerThreadPoolService == null");
			}

			if (keyValueService == null)
			{
				throw new ArgumentNullException("IKeyValueService == null");
			}

			_serverThreadPoolService = serverThreadPoolService;
			_guildService = guildService;
			_guildFactory = guildFactory;
			_errorService = errorService;
			_gamerService = gamerService;
			_dataModelService = dataModelService;
			_keyValueService = keyValueService;

			// Sentinel value for "no request yet". Detail refuses the cache while this holds.
			lastRequest = DateTime.MinValue;

			// Handlers are attached in the constructor, so pushed guild and member updates reach
			// the current gamer from construction on.
			RegisterForGamerGuildEvents();
		}

		public Action<IGuild> OnGuildUpdated { get; set; }

		private void RegisterForGamerGuildEvents()
		{
			_guildService.OnGuildUpdated += HandleGuildUpdated;
			_guildService.OnGuildMemberUpdated += HandleGuildMemberUpdated;
		}

		private void UnregisterForGamerGuildEvents()
		{
			_guildService.OnGuildUpdated -= HandleGuildUpdated;
			_guildService.OnGuildMemberUpdated -= HandleGuildMemberUpdated;
		}

		/// <summary>
		/// Replaces the member record on the current gamer. GamerGuild must already be non-null,
		/// because it is dereferenced without a check.
		/// </summary>
		private void HandleGuildMemberUpdated(IGuildMember guildMember)
		{
			IGamer gamer = _gamerService.GetCurrentGamer();
			gamer.GamerGuild.GuildMember = guildMember;
		}

		/// <summary>
		/// A null guild sets the gamer's guild id to 0 and clears the guild. Otherwise the id and
		/// the object come from the update. Listeners then receive the same value, null included.
		/// </summary>
		private void HandleGuildUpdated(IGuild guild)
		{
			IGamer gamer = _gamerService.GetCurrentGamer();
			if(guild == null)
			{
				gamer.GamerGuild.Id = 0L;
				gamer.Guild = null;
			}
			else
			{
				gamer.GamerGuild.Id = guild.Id;
				gamer.Guild = guild;
			}

			if(OnGuildUpdated != null)
			{
				OnGuildUpdated(guild);
			}
		}

		public GamerGuild GamerGuild
		{
			get
			{
				IGamer gamer = _gamerService.GetCurrentGamer();
				return gamer.GamerGuild;
			}
		}

		/// <summary>
		/// Returns null unless the gamer has guild data, is in a guild and has the guild loaded.
		/// Otherwise it looks up the guild's permission for the member's rank, so GuildMember must
		/// be set by then.
		/// </summary>
		public IPermission GamerPermission
		{
			get
			{
				IGamer gamer = _gamerService.GetCurrentGamer();
				if(gamer.GamerGuild == null || !gamer.GamerGuild.IsInGuild || gamer.Guild == null)
				{
					return null;
				}

				return gamer.Guild.GetPermission(gamer.GamerGuild.GuildMember.Rank);
			}
		}

		public IGuild Guild
		{
			get
			{
				IGamer gamer = _gamerService.GetCurrentGamer();
				return gamer.Guild;
			}
		}

		public IEditableGuild GetEditableGuild(IGuild guild)
		{
			return _guildFactory.GetEditableGuild(guild);
		}

		public IEditableGuild GetEmptyEditableGuild()
		{
			return _guildFactory.GetEmptyEditableGuild(GetRandomGuildIcon());
		}

		public List<IGuildIcon> AllGuildIcons
		{
			// Builds a new list from the icon dictionary's values on every read, in the
			// dictionary's enumeration order.
			get { return _dataModelService.GetDictionaryMasterDataModel<IGuildIcon>().Values.ToList(); }
		}

		public IGuildPrivilege GetPrivilegeForRank(GuildRank rank)
		{
			// Compares ranks as ints. List.Find gives null when no privilege entry has that rank.
			return _dataModelService.GetListMasterDataModel<IGuildPrivilege>().Find((p) => p.Rank == (int)rank);
		}

		public IGuildIcon GetGuildIcon(long id)
		{
			return _dataModelService.GetMasterDataModelEntryById<IGuildIcon>(id);
		}

		public IGuildIcon GetRandomGuildIcon()
		{
			List<IGuildIcon> icons = AllGuildIcons;
			// The int overload of Random.Range excludes the upper bound. With 3 icons it yields
			// index 0, 1 or 2. An empty icon table throws when indexed.
			return icons[UnityEngine.Random.Range(0, icons.Count)];
		}

		public void Create<T>(string name, string introduction, string announcement, long iconId, bool locked,
			Dictionary<string, Permission> permissions, Action<T> successCallback, Action<IErrors> errorCallback)
			where T : GuildResponseBase, new()
		{
			_serverThreadPoolService.Run(delegate(Action doneCb)
			{
				// doneCb goes into both the success wrapper and the error wrapper, so either
				// outcome can finish the pool job.
				_guildService.Create<T>(name, introduction, announcement, iconId, locked, permissions,
					CreateGuildSuccessCallback(successCallback, doneCb),
					_errorService.CreateSupernovaErrorCallback(errorCallback, doneCb));
			});
		}

		public void Edit<T>(string introduction, string announcement, long iconId, bool locked, Dictionary<string, Permission> permissions,
			Action<T> successCallback, Action<IErrors> errorCallback)
			where T : GuildResponseBase, new()
		{
			_serverThreadPoolService.Run(delegate(Action doneCb)
			{
				_guildService.Edit<T>(introduction, announcement, iconId, locked, permissions,
					CreateGuildSuccessCallback(successCallback, doneCb),
					_errorService.CreateSupernovaErrorCallback(errorCallback, doneCb));
			});
		}

		public void Refresh<T>(Action<T> successCallback, Action<IErrors> errorCallback)
			where T : GuildResponseBase, new()
		{
			_serverThreadPoolService.Run(delegate(Action doneCb)
			{
				_guildService.Refresh<T>(CreateGuildSuccessCallback(successCallback, doneCb),
					_errorService.CreateSupernovaErrorCallback(errorCallback, doneCb));
			});
		}

		public void Search<T>(string name, Action<T> successCallback, Action<IErrors> errorCallback)
			where T : GuildResponseBase, new()
		{
			_serverThreadPoolService.Run(delegate(Action doneCb)
			{
				_guildService.Search<T>(name, CreateGuildSuccessCallback(successCallback, doneCb),
					_errorService.CreateSupernovaErrorCallback(errorCallback, doneCb));
			});
		}

		public void Join<T>(long guildId, Action<T> successCallback, Action<IErrors> errorCallback)
			where T : GuildResponseBase, new()
		{
			_serverThreadPoolService.Run(delegate(Action doneCb)
			{
				_guildService.Join<T>(guildId, CreateGuildSuccessCallback(successCallback, doneCb),
					_errorService.CreateSupernovaErrorCallback(errorCallback, doneCb));
			});
		}

		public void Kick<T>(long memberId, Action<T> successCallback, Action<IErrors> errorCallback)
			where T : GuildResponseBase, new()
		{
			_serverThreadPoolService.Run(delegate(Action doneCb)
			{
				_guildService.Kick<T>(memberId, CreateGuildSuccessCallback(successCallback, doneCb),
					_errorService.CreateSupernovaErrorCallback(errorCallback, doneCb));
			});
		}

		public void Leave<T>(Action<T> successCallback, Action<IErrors> errorCallback)
			where T : GuildResponseBase, new()
		{
			_serverThreadPoolService.Run(delegate(Action doneCb)
			{
				_guildService.Leave<T>(CreateGuildSuccessCallback(successCallback, doneCb),
					_errorService.CreateSupernovaErrorCallback(errorCallback, doneCb));
			});
		}

		public void Recommend<T>(Action<T> successCallback, Action<IErrors> errorCallback)
			where T : GuildResponseBase, new()
		{
			_serverThreadPoolService.Run(delegate(Action doneCb)
			{
				_guildService.Recommend<T>(CreateGuildSuccessCallback(successCallback, doneCb),
					_errorService.CreateSupernovaErrorCallback(errorCallback, doneCb));
			});
		}

		public void ChangeRank<T>(long memberId, int rank, Action<T> successCallback, Action<IErrors> errorCallback)
			where T : GuildResponseBase, new()
		{
			_serverThreadPoolService.Run(delegate(Action doneCb)
			{
				_guildService.ChangeRank<T>(memberId, rank, CreateGuildSuccessCallback(successCallback, doneCb),
					_errorService.CreateSupernovaErrorCallback(errorCallback, doneCb));
			});
		}

		public void Process<T>(long guildId, bool accept, Action<T> successCallback, Action<IErrors> errorCallback)
			where T : GuildResponseBase, new()
		{
			_serverThreadPoolService.Run(delegate(Action doneCb)
			{
				_guildService.Process<T>(guildId, accept, CreateGuildSuccessCallback(successCallback, doneCb),
					_errorService.CreateSupernovaErrorCallback(errorCallback, doneCb));
			});
		}

		/// <summary>
		/// Returns the cached response without a server call only when allowed, something was
		/// cached and it is no older than the configured life span. The cached response must come
		/// from a Detail request for the same guild.
		/// </summary>
		public void Detail<T>(long guildId, bool allowCachedResponse, Action<T> successCallback,
			Action<IErrors> errorCallback) where T : GuildResponseBase, new()
		{
			// The guild id check uses lifted nullable equality. After Detail(42) succeeds, the
			// stored id is 42 and the age check runs. After a later Refresh succeeds, the id is
			// null, 42 == null is false, and the server is called.
			if(allowCachedResponse && lastRequest != DateTime.MinValue && cachedGuildResponse != null
				&& cachedDetailGuildId == guildId)
			{
				// Example: if the helper reports 20 seconds and the life span value is 30, then 20
				// <= 30 and the cached response is returned. At exactly 30 it is still returned,
				// because the test is inclusive.
				float secondsBetween = TimeUtils.SecondsBetweenDates(lastRequest, ServerTime.CurrentServerTimeUTC);
				if(secondsBetween <= CachedResponseLifeSpan)
				{
					// The cached path calls the callback directly on the calling thread, without
					// the thread pool or doneCb.
					successCallback(cachedGuildResponse.TryCast<T>());
					return;
				}
			}

			// This wrapper runs after CreateGuildSuccessCallback has cleared cachedDetailGuildId,
			// so the Detail guild id survives. With a null caller callback no wrapper is made, and
			// nothing is cached.
			Action<T> detailCallback = successCallback == null ? null : (Action<T>)delegate(T response)
			{
				cachedDetailGuildId = guildId;
				successCallback(response);
			};

			_serverThreadPoolService.Run(delegate(Action doneCb)
			{
				_guildService.Detail<T>(guildId, CreateGuildSuccessCallback(detailCallback, doneCb),
					_errorService.CreateSupernovaErrorCallback(errorCallback, doneCb));
			});
		}

		/// <summary>
		/// Cache fields are written only when a caller callback exists, and before that callback
		/// runs, so the caller already sees the new cache state. doneCallback runs last.
		/// </summary>
		private Action<T> CreateGuildSuccessCallback<T>(Action<T> onSuccessCallback, Action doneCallback) where T : GuildResponseBase
		{
			return delegate(T response)
			{
				if(onSuccessCallback != null)
				{
					lastRequest = ServerTime.CurrentServerTimeUTC;
					// Any non-Detail success invalidates Detail reuse. Detail's own wrapper sets
					// the id back afterwards.
					cachedDetailGuildId = null;
					cachedGuildResponse = (GuildResponseBase) response;

					onSuccessCallback(response);
				}

				if (doneCallback != null)
				{
					doneCallback();
				}
			};
		}

		private float CachedResponseLifeSpan
		{
			// The value is read from the key-value store on each check instead of being stored, so
			// a changed value applies to the next Detail call.
			get { return _keyValueService.GetFloatValue("cached_response_life_span"); }
		}
	}
}
