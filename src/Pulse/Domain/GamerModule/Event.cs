/*
 * Server-defined event read from JSON, with its lifecycle derived from Unix timestamps compared
 * against ServerTime. Status flags use half-open windows: pre-start [PreStartAt, StartAt), started
 * [StartAt, EndAt), ended [EndAt, DestroyAt). The first three also require IsActive. Daily events
 * narrow this with DayStartAt and DayEndAt. Series bounds widen StartAt and EndAt across all
 * events sharing SeriesId in the event status model. Assigning Contents parses it into a typed
 * view chosen by Type.
 */
using System;
using Newtonsoft.Json;

using BridaFen.Pulse.Domain.EventModule.Constants;

using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;
using BridaFen.Supernova.Client;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class Event : ServerDataModel, IEvent
    {
        public bool EnableGuildEp = true;
        public bool EnableGuildLb = true;

        public Event()
        {
        }

        #region Statuses
        public bool IsPreStarted
        {
            get { return IsActive == true && PreStartAt <= ServerTime.CurrentServerUnixTime && ServerTime.CurrentServerUnixTime < StartAt;}
        }

        public bool IsStarted
        {
            get { return IsActive && StartAt <= ServerTime.CurrentServerUnixTime && ServerTime.CurrentServerUnixTime < EndAt; }
        }

        public bool IsEnded
        {
            get { return IsActive && EndAt <= ServerTime.CurrentServerUnixTime && ServerTime.CurrentServerUnixTime < DestroyAt; }
        }

        /// <summary>
        /// Unlike the other statuses this ignores IsActive, so an inactive event still reports
        /// destroyed once DestroyAt passes.
        /// </summary>
        public bool IsDestroyed
        {
            get { return ServerTime.CurrentServerUnixTime >= DestroyAt;}
        }

        public double ActiveRemainingTime
        {
            // Goes negative once EndAt has passed; nothing clamps it.
            get { return EndAt - ServerTime.CurrentServerUnixTime; }
        }

        public double PreStartRemainingTime
        {
            get { return StartAt - ServerTime.CurrentServerUnixTime; }
        }
        #endregion Statuses

        #region Daily
        public bool IsDaily
        {
            // Days must be non-null, since its Length is read directly; an empty array means not
            // daily.
            get{ return Days.Length > 0; }
        }

        public bool IsDailyStarted
        {
            // A null DayStartAt makes this false even during the event.
            get { return IsDaily ? IsLive && DayStartAt != null && ServerTime.CurrentServerUnixTime >= DayStartAt : false; }
        }
        public bool IsDailyEnded
        {
            get { return IsDaily ? DayEndAt != null && ServerTime.CurrentServerUnixTime >= DayEndAt : false; }
        }

        public bool IsDailyLive
        {
            get { return IsDaily ? IsLive && IsDailyStarted && !IsDailyEnded : false; }
        }

        public double DailyTimeRemaining
        {
            // Returns 0 for non-daily events or a null DayEndAt; otherwise the seconds to
            // DayEndAt, negative after it.
            get { return IsDaily ? DayEndAt != null ? (double)DayEndAt - ServerTime.CurrentServerUnixTime : 0 : 0; }
        }

        #endregion Daily

        #region Series
        /// <summary>
        /// Latest EndAt among events with the same SeriesId, never earlier than this event's own.
        /// Example: own EndAt 100 and series events ending at 80 and 150 give 150. With no status
        /// model, this event's EndAt is used.
        /// </summary>
        public double SeriesEndAt
        {
            get
            {
                if (SeriesId == null)
                {
                    return EndAt;
                }

                double returnValue = EndAt;
                IEventStatus eventStatus = DataModelService.GetServerDataModel<IEventStatus>();
                if(eventStatus != null)
                {
                    foreach(var eventData in eventStatus.Events)
                    {
                        if( eventData.SeriesId == SeriesId &&
                            eventData.EndAt > returnValue )
                        {
                            returnValue = eventData.EndAt;
                        }
                    }
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Earliest StartAt across the series, never later than this event's own StartAt.
        /// </summary>
        public double SeriesStartAt
        {
            get
            {
                if (SeriesId == null)
                {
                    return StartAt;
                }

                double returnValue = StartAt;
                IEventStatus eventStatus = DataModelService.GetServerDataModel<IEventStatus>();
                if (eventStatus != null)
                {
                    foreach (var eventData in eventStatus.Events)
                    {
                        if (eventData.SeriesId == SeriesId &&
                            eventData.StartAt < returnValue)
                        {
                            returnValue = eventData.StartAt;
                        }
                    }
                }

                return returnValue;
            }
        }

        #endregion Series
        public bool ShouldShowEventProgress
        {
            // Daily events never show progress, even when they are main events with EP or LB
            // enabled.
            get { return IsMainEvent && (EnableEp || EnableLb) && !IsDaily; }
        }

        public bool IsLive
        {
            // True only while active and ServerTime lies in [StartAt, EndAt).
            get { return IsActive && IsStarted && !IsEnded; }
        }

        public bool IsSpecialDungeon
        {
            get { return Type == "SD"; }
        }

        public IEventSpecialDungeon SpecialDungeonData { get; private set; }

        public IEventGuildWarContents GuildWarContents { get; private set; }

        #region IEvent properties
        [JsonProperty("id")]
        public long Id { get; set;}

        [JsonProperty("analyticId")]
        public int AnalyticId { get; set; }

        [JsonProperty("seriesId")]
        public int? SeriesId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("preStartAt")]
        public long PreStartAt { get; set; }

        [JsonProperty("startAt")]
        public long StartAt { get; set; }

        [JsonProperty("endAt")]
        public long EndAt { get; set; }

        [JsonProperty("finalizeAt")]
        public long FinalizeAt { get; set; }

        [JsonProperty("destroyAt")]
        public long DestroyAt { get; set; }

        [JsonProperty("days")]
        public int[] Days { get; set; }

        [JsonProperty("dayStartAt")]
        public long? DayStartAt { get; set; }

        [JsonProperty("dayEndAt")]
        public long? DayEndAt { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("enableEP")]
        public bool EnableEp { get; set;}

        [JsonProperty("enableLB")]
        public bool EnableLb { get; set; }

        [JsonProperty("mainEvent")]
        public bool IsMainEvent { get; set; }

        [JsonProperty("active")]
        public bool IsActive { get; set; }

        [JsonProperty("iconPrefab")]
        public string IconPrefab { get; set; }

        [JsonProperty("overworldButtonRef")]
        public string OverworldButtonRef { get; set; }

        [JsonProperty("overworldButtonAsset")]
        public string OverworldButtonAsset { get; set; }

        /// <summary>
        /// Type is read when Contents is assigned. Newtonsoft sets properties in the order they
        /// appear in the JSON, so if "contents" comes before "type", neither typed view is built.
        /// </summary>
        [JsonProperty("contents")]
        public virtual object Contents
        {
            get { return contents; }
            set 
            { 
                contents = value;

                if(contents != null)
                {
                    switch(Type)
                    {
                        case "GW" : GuildWarContents = GetContents<EventGuildWarContents>(); break;
                        case "SD" : SpecialDungeonData = GetContents<EventSpecialDungeon>(); break;
                    }
                }
            }
        }

        /// <summary>
        /// Round-trips the raw contents through JSON text so a loosely typed object (for example a
        /// parsed token) becomes a T.
        /// </summary>
        public T GetContents<T>()
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(Contents));
        }

        protected object contents;
        #endregion IEvent properties

        public double TimeRemaining
        {
            // Daily events count down to the end of the day window, others to EndAt.
            get { return IsDaily ? DailyTimeRemaining : ActiveRemainingTime; }
        }

        public IEventDetail EventDetail
        {
            get
            {
                return DataModelService.GetMasterDataModelEntryById<IEventDetail>(Id);
            }
        }

        public AssetBundleLoadInfo OverworldBannerAssetBundleLoadInfo
        {
            get
            {
                return new Pulse.App.Tools.AssetBundleLoadInfo.AssetBundleLoadInfo(
                    "world~buttonbanners",
                    AssetPath.GetSpecialArenaButtonAssetName(OverworldButtonAsset), "full");
            }
        }

        /// <summary>
        /// Checked from latest to earliest. EXPIRED covers everything else: before PreStartAt, at
        /// or after DestroyAt, or an inactive event.
        /// </summary>
        public EventConstants.EventState EventState
        {
            get
            {
                if (IsEnded) return EventConstants.EventState.FINISHED;
                if (IsStarted) return EventConstants.EventState.LIVE;
                if (IsPreStarted) return EventConstants.EventState.PRE_STARTED;
                return EventConstants.EventState.EXPIRED;
            }
        }

        public string TimingAsString
        {
            get
            {
                // Each offset is in seconds from now; a negative value means that moment has
                // already passed.
                long currentTime = ServerTime.CurrentServerUnixTime;
                return String.Format("[prestarts:{0}, starts:{1}, ends:{2}, destroys:{3}]", 
                    PreStartAt - currentTime,
                    StartAt - currentTime,
                    EndAt - currentTime,
                    DestroyAt - currentTime);
            }
        }
    }
}
