/*
 * Contract for a news entry with settable title, description and url fields and their keys, plus
 * get-only localized forms of each. Timing uses int StartAt and EndAt, and the entry also has
 * announcement flags, a display order, a news-list flag and a get-only IsLive.
 */
using System;

namespace BridaFen.Pulse.Domain.Models
{
    public interface INews : IDataModel, ILocalizedDataModel, IMasterDataModel
    {
        long Id { get; set; }
        string Title { get; set; }
        string TitleLK { get; set; }
        string Desc { get; set; }
        string DescLK { get; set; }
        string LocalizedTitle { get; }
        string LocalizedDescription { get; }
        int StartAt { get; set; }
        /// <summary>
        /// Get-only DateTime counterpart to the int StartAt; EndAt has no such counterpart here.
        /// </summary>
        DateTime StartDate { get; }
        int EndAt { get; set; }
        bool Announcement { get; set; }
        int AnnouncementDisplayOrder { get; set; }
        string Url { get; set; }
        string UrlLK { get; set; }
        string LocalizedUrl { get; }
        bool NewsList { get; set; }
        bool IsLive { get; }

    }
}
