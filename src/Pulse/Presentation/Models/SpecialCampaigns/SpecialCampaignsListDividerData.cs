namespace BridaFen.Pulse.Presentation.Models.SpecialCampaigns
{

    /// <summary>
    /// Special Campaigns List 의 디바이더(Divider) 섹션 데이터
    /// </summary>
    public class SpecialCampaignsListDividerData : SpecialCampaignsListCellData
    {
        public SpecialCampaignsListDividerData(string titleLk)
        {
            type = SpecialCampaignsListElementType.Divider;
            // The title key is stored as data, and TitleLk casts it back, which fails if data was
            // replaced with a non-string.
            data = titleLk;
        }

        public string TitleLk { get { return (string)data; } }
    }
}
