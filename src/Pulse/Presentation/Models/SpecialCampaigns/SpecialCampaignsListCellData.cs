namespace BridaFen.Pulse.Presentation.Models.SpecialCampaigns
{
    /// <summary>
    /// Special Campaigns List 의 각 셀 데이터
    /// </summary>
    public class SpecialCampaignsListCellData
    {
        public SpecialCampaignsListElementType type { get; set; }
        /// <summary>
        /// The payload type depends on type: an IEvent for banners, the title key string for
        /// dividers.
        /// </summary>
        public object data { get; set; }
    }
}
