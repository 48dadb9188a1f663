/*
 * Shows the badge when the gamer can process guild requests and the guild has a member who is not
 * yet active. Injection subscribes to guild and sync updates and runs a first check. Each check
 * either clears the flag or requests the guild detail. The reply sets the flag and refreshes.
 */
using BridaFen.GuildModule;
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.GuildModule.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public class PendingGuildMemberAlertBadge : NotificationBadgeController
    {
        [Inject]
        IPulseGuildService _guildService;
        
        [Inject]
        IGamerSyncService _gamerSyncService;
        
        bool hasPendingMembers;
        
        public override NotificationBadgeType Type 
        {
            get { return NotificationBadgeType.PendingGuildMemberAlert; }
        }
        
        protected override void PostInject ()
        {
            // Stops a second injection from adding duplicate subscriptions.
            if (injected)
            {
                return;
            }

            _guildService.OnGuildUpdated += HandleGuildUpdated;
            _gamerSyncService.GamerSyncUpdated += HandleGamerSyncUpdated;
            
            // Runs before base.PostInject, so the flag can already be set when injected becomes
            // true.
            UpdateCondition();
            
            base.PostInject();
        }
        
        protected override void OnDestroy ()
        {
            if (_guildService != null)
            {
                _guildService.OnGuildUpdated -= HandleGuildUpdated;
            }
            
            if (_gamerSyncService != null)
            {
                _gamerSyncService.GamerSyncUpdated -= HandleGamerSyncUpdated;
            }
            
            base.OnDestroy ();
        }
        
        public override bool IsVisible 
        {
            get { return hasPendingMembers; }
        }

        void HandleGuildUpdated (IGuild guild)
        {
            UpdateCondition();
        }
        
        void UpdateCondition()
        {
            // Without permission the badge hides right away, without a request.
            if (_guildService.GamerPermission == null || _guildService.GamerPermission.CanProcessRequest == false) 
            {
                hasPendingMembers = false;
                Refresh();
                return;
            }

            // Asynchronous: the flag and refresh come later in HandleGuildDetail.
            _guildService.Detail<GuildResponseBase>(_guildService.GamerGuild.Id, HandleGuildDetail, null);
        }
        
        void HandleGuildDetail(GuildResponseBase response)
        {
            // A missing reply or an empty member list means nothing is pending.
            if (response == null || response.Members.IsNullOrEmpty()) {
                hasPendingMembers = false;
                Refresh();
                return;
            }

            hasPendingMembers = false;
            for (var i = 0; i < response.Members.Length; i++) {
                var member = response.Members[i];
                // One member who is not yet active is enough to show the badge.
                if (!member.IsActiveMember) {
                    hasPendingMembers = true;
                    break;
                }
            }
            Refresh();
        }
        
        void HandleGamerSyncUpdated(BridaFen.Pulse.Domain.GamerModule.IGamerSync gamerSync)
        {
            UpdateCondition();
        }
    }
}
