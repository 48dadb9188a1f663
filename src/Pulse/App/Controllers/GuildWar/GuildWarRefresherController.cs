/*
 * Fetches guild war details for the active "GW" arena event, either once or on a repeating poll.
 * GetGuildWarDetails resolves the event, asks the guild war service for the war, and can retry
 * once when a started event's war is not READY. StartRefresh runs a coroutine that waits the
 * configured interval, issues one request and waits for its answer before the next interval, so
 * polls never overlap. StopRefresh clears the isEnabled flag and StartRefresh sets it, so late
 * poll and retry callbacks drop their results while it is cleared.
 */
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;
using BridaFen.Pulse.Domain.GuildWarModule.Services;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.Models;
using System;
using System.Collections;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
    public class GuildWarRefresherController : MonoBehaviour
    {
        [Inject] private IGuildWarService _guildWarService;
        [Inject] private IKeyValueService _keyValueService;
        [Inject] private IEventService _eventService;

        private Coroutine refreshCoroutine;
        /// <summary>
        /// Starts true, so retrying one-off requests work before any StartRefresh. After
        /// StopRefresh they are ignored until StartRefresh runs again.
        /// </summary>
        private bool isEnabled = true;

        public void GetGuildWarDetails(Action<IEvent, IGuildWar> onSuccess, Action<IErrors> onError, bool retryIfNoWar = false)
        {
            IEvent guildWarEvent = GetActiveEvent();
            // Without an active event, onSuccess runs at once with two nulls and no request is
            // made.
            if (guildWarEvent == null)
            {
                onSuccess(guildWarEvent, null);
                return;
            }

            Action<IGuildWar> sourceSuccessCallback;
            if (retryIfNoWar)
            {
                sourceSuccessCallback = CreateRetryableSuccesCallback(onSuccess, onError);
            }
            else
            {
                sourceSuccessCallback = CreateSuccesCallback(onSuccess);
            }

            _guildWarService.GetGuildWarDetail(guildWarEvent.Id, sourceSuccessCallback, onError);
        }

        public void StartRefresh(Action<IEvent, IGuildWar> onSuccess, Action<IErrors> onError)
        {
            StopRefresh();
            isEnabled = true;
            refreshCoroutine = StartCoroutine(StartRefreshCoroutine(onSuccess, onError));

        }

        public void StopRefresh()
        {
            isEnabled = false;
            if (refreshCoroutine != null)
            {
                StopCoroutine(refreshCoroutine);
                refreshCoroutine = null;
            }

        }

        /// <summary>
        /// The event is looked up again when the response arrives, so the caller gets the event as
        /// it is at that moment.
        /// </summary>
        Action<IGuildWar> CreateSuccesCallback(Action<IEvent, IGuildWar> onSuccess)
        {
            return (IGuildWar resp) =>
            {
                if (onSuccess != null)
                {
                    onSuccess(GetActiveEvent(), resp);
                }
            };
        }

        Action<IGuildWar> CreateRetryableSuccesCallback(Action<IEvent,IGuildWar> onSuccess, Action<IErrors> onError)
        {
            return (IGuildWar guildWarResp) =>
            {
                // Responses arriving while disabled are dropped without calling either callback.
                if (isEnabled)
                {
                    IEvent guildWarEvent = GetActiveEvent();

                    if (guildWarEvent == null)
                    {
                        onSuccess(guildWarEvent, null);
                        return;
                    }

                    if (guildWarEvent.IsStarted)
                    {
                        // A started event whose war is not yet READY triggers one delayed
                        // re-request instead, and onSuccess is not called for this response.
                        if (guildWarResp.GuildWarState != GuildWarConstants.GuildWarState.READY)
                        {
                            StartCoroutine(GuildWarRetryCoroutine(onSuccess, onError));
                            return;
                        }
                    }

                    if (onSuccess != null)
                    {
                        onSuccess(guildWarEvent, guildWarResp);
                    }
                }
            };
        }

        IEnumerator GuildWarRetryCoroutine (Action<IEvent, IGuildWar> onSuccess, Action<IErrors> onError)
        {
            // Waits a random 0 to 1 second. The re-request passes retryIfNoWar as false, so a
            // second non-READY answer is reported as it is.
            float time = UnityEngine.Random.Range(0, 1.0f);            
            yield return new WaitForSeconds(time);
            GetGuildWarDetails(onSuccess, onError, false);
            yield break;
        }

        IEnumerator StartRefreshCoroutine(Action<IEvent, IGuildWar> onSuccess, Action<IErrors> onError)
        {

            float refreshFrequence = _keyValueService.GetFloatValue("guild_war_scene_polling_frequency");
            // A missing or non-positive setting falls back to 30 seconds.
            if (refreshFrequence <= 0)
            {
                refreshFrequence = 30.0f;
            }
            // The wait object is reused for every cycle, and the first request happens only after
            // one full interval.
            var wait = new WaitForSeconds(refreshFrequence);
            while (true)
            {
                yield return wait;

                bool ready = false;
                GetGuildWarDetails(
                    (guildWarEvent, guildWar) =>
                    {
                        if (isEnabled)
                        {
                            onSuccess(guildWarEvent, guildWar);
                        }
                        // Both callbacks set ready, so the loop resumes after either outcome;
                        // results are forwarded only while enabled.
                        ready = true;
                    },
                    (error) =>
                    {
                        if (isEnabled && onError != null)
                        {
                            onError(error);
                        }
                        ready = true;
                    } );

                // Yields one frame at a time until the request answers. A request with no active
                // event answers synchronously, so ready is already true.
                while (!ready)
                {
                    yield return 0;
                }
            }
        }

        private IEvent GetActiveEvent ()
        {
            return _eventService.GetActiveArenaEventByType("GW");
        }

    }
}
