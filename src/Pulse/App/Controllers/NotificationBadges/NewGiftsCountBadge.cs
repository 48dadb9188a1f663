/*
 * Shows the gamer's gift count and keeps it current. Explicit refreshes read the current sync
 * data. Sync-updated events pass the new data straight in. Both paths store the gift count before
 * the base refresh draws the badge.
 */
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public class NewGiftsCountBadge : ContinuousRefreshNotificationBadgeController
    {
        [Inject]
        IGamerSyncService _gamerSyncService;

        int giftCount;
        
        public override int Count
        {
            get { return giftCount; }
        }

        public override void Refresh()
        {
            // Pulls the latest sync state when no event supplies one.
            Refresh(_gamerSyncService.GetCurrentGamerSync());
        }

        void Refresh(IGamerSync gamerSync)
        {
            // Stored before the base refresh, which reads Count and IsVisible.
            giftCount = gamerSync.GiftCount;
            base.Refresh();
        }

        protected override void PostInject()
        {
            // Guards against subscribing twice if injection runs again.
            if(injected)
                return;
            
            _gamerSyncService.GamerSyncUpdated += GamerSyncUpdated;
            
            base.PostInject();
        }
        
        protected override void OnDestroy()
        {
            if (_gamerSyncService != null)
            {
                // The service may never have been injected if the object is destroyed early.
                _gamerSyncService.GamerSyncUpdated -= GamerSyncUpdated;
            }
            
            base.OnDestroy();
        }
        
        void GamerSyncUpdated(IGamerSync gamerSync)
        {
            Refresh(gamerSync);
        }

        public override NotificationBadgeType Type 
        {
            get { return NotificationBadgeType.NewGiftsCount; }
        }
        
        public override bool IsVisible
        {
            get { return giftCount > 0; }
        }
    }
}
