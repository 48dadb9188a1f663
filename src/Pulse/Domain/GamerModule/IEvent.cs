/*
 * Describes one game event from the server: ids, an optional series id, a lifecycle of pre-start,
 * start, end, finalize and destroy timestamps, optional daily window values, type and feature
 * flags, UI asset references, and untyped contents read through a generic accessor. Read-only
 * flags, remaining times and the event state report where the event stands, and typed members
 * expose special dungeon and guild war contents.
 */
using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;
using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IEvent : IDataModel, IServerDataModel
    {
        #region Data

        long Id { get; set; }
        int AnalyticId { get;  set; }
        /// <summary>
        /// Nullable int, so an event may carry no series id.
        /// </summary>
        int? SeriesId { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        /// <summary>
        /// Lifecycle timestamps are long values, while the series start and end below are doubles.
        /// </summary>
        long PreStartAt { get; set; }
        long StartAt { get; set; }
        long EndAt { get; set; }
        long FinalizeAt { get; set; }
        long DestroyAt { get; set; }
        /// <summary>
        /// Days is an int array, and DayStartAt and DayEndAt are nullable, so daily window values
        /// may be absent.
        /// </summary>
        int[] Days { get; set; }
        long? DayStartAt { get; set; }
        long? DayEndAt { get; set; }
        string Type { get; set; }
        bool EnableEp { get; set; }
        bool EnableLb { get; set; }
        bool IsMainEvent { get; set; }
        bool IsActive { get; set; }
        string IconPrefab { get; set; }
        string OverworldButtonRef { get; set; }
        string OverworldButtonAsset { get; set; }
        /// <summary>
        /// Contents is a plain object; GetContents&lt;T&gt; returns it as the type the caller
        /// names.
        /// </summary>
        object Contents { get; set; }

        T GetContents<T>();
    
        #endregion Data
        
        #region Variables

        /// <summary>
        /// Eight read-only flags: the first four cover the overall lifecycle and the last four
        /// cover the daily window.
        /// </summary>
        bool IsPreStarted { get; }
        bool IsStarted { get; }
        bool IsEnded { get; }
        bool IsDestroyed { get; }
        bool IsDaily { get; }
        bool IsDailyStarted { get; }
        bool IsDailyEnded { get; }
        bool IsDailyLive { get; }

        /// <summary>
        /// Seconds since epoch that the series ends
        /// </summary>
        double SeriesEndAt { get; }

        /// <summary>
        /// Seconds since epoch that the series begin
        /// </summary>
        double SeriesStartAt { get; }

        bool ShouldShowEventProgress { get; }
        bool IsLive { get; }
        bool IsSpecialDungeon { get; }
        /// <summary>
        /// Both typed contents carry an event id of their own; IEventSpecialDungeon's is an int
        /// while Id here is a long.
        /// </summary>
        IEventSpecialDungeon SpecialDungeonData { get; }
        IEventGuildWarContents GuildWarContents { get; }
        /// <summary>
        /// The remaining times are doubles, unlike the long timestamps above.
        /// </summary>
        double PreStartRemainingTime { get; }
        double TimeRemaining { get; }
        double ActiveRemainingTime { get; }

        IEventDetail EventDetail { get; }
        AssetBundleLoadInfo OverworldBannerAssetBundleLoadInfo { get; }
    
        EventConstants.EventState EventState { get; }
    
        string TimingAsString { get; }
        #endregion Variables
    }
}
