namespace BridaFen.Pulse.Presentation.Models.SpecialCampaigns
{
    using Domain.Models;
    using Domain.GamerModule;

    /// <summary>
    /// Special Campaigns List 의 배너 데이터
    /// </summary>
    public class SpecialCampaignsListBannerData : SpecialCampaignsListCellData
    {
        private IEventReward eventReward;
        private IClassBoost classBoost;
        private bool showTimer;

        public SpecialCampaignsListBannerData(IEvent e, IEventReward eventReward, IClassBoost classBoost, bool isLarge, bool showTimer)
        {
            // The event is stored in data so that the base cell shape carries it, and Event casts
            // it back.
            this.data = e;
            this.eventReward = eventReward;
            this.classBoost = classBoost;
            this.showTimer = showTimer;

            if (isLarge)
            {
                // A reward or a class boost switches the layout to the event reward banner. Only when
                // both are null is it a single banner.
                this.type = (eventReward == null && classBoost == null) ? SpecialCampaignsListElementType.LargeBanner : SpecialCampaignsListElementType.LargeEventRewardBanner;
            }
            else
            {
                this.type = (eventReward == null && classBoost == null) ? SpecialCampaignsListElementType.SmallBanner : SpecialCampaignsListElementType.SmallEventRewardBanner;
            }
        }

        public IEvent Event
        {
            get { return (IEvent)data; }
        }

        public IEventReward EventReward
        {
            get { return eventReward; }
        }

        public IClassBoost ClassBoost
        {
            get { return classBoost; }
        }

        public bool ShowTimer
        {
            get { return showTimer; }
        }
    }

}
