/*
 * Shows one alert when any available gacha has a free cheapest offer or is still marked unseen in
 * the badge service, and checks again on the continuous refresh timer. Refresh asks the gacha
 * service for the available gachas and passes CheckGamerGachas as the callback. That callback
 * recomputes both flags from scratch and sets the badge object itself.
 */
using BridaFen.Pulse.App.Constants;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GachaModule.Services;
using System;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public class AvailableOrFreeGachaAlertBadge : ContinuousRefreshNotificationBadgeController
    {
        [Inject]
        private IGachaService _gachaService;

        private bool isFreeGachaAvailable = false;
        private bool uncheckedGachaAvailable = false;

        protected override void PostInject()
        {
            // Marks injection done without running the base PostInject.
            injected = true;
        }

        public override NotificationBadgeType Type
        {
            get
            {
                return NotificationBadgeType.FreeGachaAvailableAlert;
            }
        }

        public override bool IsVisible
        {
            get
            {
                return isFreeGachaAvailable || uncheckedGachaAvailable;
            }
        }

        public override void Refresh()
        {
            _gachaService.GetAvailableGachas(CheckGamerGachas, null);
            base.Refresh();
        }

        private void CheckGamerGachas(GamerGacha[] gamerGacha)
        {
            isFreeGachaAvailable = false;
            uncheckedGachaAvailable = false;

            // A null list leaves both flags false but does not touch the badge object.
            if (gamerGacha == null)
            {
                return;
            }
            for (int i = 0; i < gamerGacha.Length; i++)
            {
                // Either flag turns on from any single gacha and stays on for the rest of the
                // loop.
                isFreeGachaAvailable = isFreeGachaAvailable || gamerGacha[i].GetCheapestOffer().IsFree;
                uncheckedGachaAvailable = uncheckedGachaAvailable || _notificationBadgeService.IsBadgeVisible(NotificationBadgeKeys.GachaActiveFormat(gamerGacha[i].Id), startingValue: true);
            }
            Badge.SafeSetActive(isFreeGachaAvailable || uncheckedGachaAvailable);
        }

    }
}
