using BridaFen.Pulse.App.Constants;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GachaModule.Services;
using System;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    //This is different from the FreeGachaNotificationBadgeCotroller as that list reflects whether anything IS available
    //This node instead informs the player about whether they have or haven't seen a new gacha occur. IE: availability.
    public class AvailableGachaAlertBadge : NotificationBadgeController
    {
        /// <summary>
        /// Shows whether the gamer has not yet seen a given gacha, stored under that gacha's badge
        /// key.
        /// </summary>
        private long gachaId;
        private bool isInitialized = false;

        public void InitializeBadgeController(long gachaId)
        {
            this.gachaId = gachaId;
            isInitialized = true;
            // Refresh does nothing until this has been called, so no gacha id 0 is ever looked up.
            Refresh();
        }

        public override NotificationBadgeType Type => NotificationBadgeType.UnseenGachaAlert;

        public override bool IsVisible
        {
            get
            {
                // The badge counts as visible until the key has been stored, because the default
                // is overridden to true.
                return _notificationBadgeService.IsBadgeVisible(NotificationBadgeKeys.GachaActiveFormat(gachaId), startingValue: true);
            }
        }

        public override void Refresh()
        {
            if (isInitialized)
            {
                base.Refresh();
            }
        }
    }
}
