/*
 * Shows an alert when any available gacha has a free cheapest offer. Refresh asks the gacha
 * service for the available gachas with CheckGamerGachas as the callback. That callback resets the
 * flag, sets it from the list and switches the badge object directly. Unlike the continuous
 * badges, this one checks again only when Refresh is called.
 */
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GachaModule.Services;
using System;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public class FreeGachaAvailableAlertBadge : NotificationBadgeController
    {
        [Inject]
        private IGachaService _gachaService;

        private bool isFreeGachaAvailable = false;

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
                return isFreeGachaAvailable;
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

            // A null list clears the flag but leaves the badge object as it is.
            if (gamerGacha == null)
            {
                return;
            }
            for (int i = 0; i < gamerGacha.Length; i++)
            {
                isFreeGachaAvailable = isFreeGachaAvailable || gamerGacha[i].GetCheapestOffer().IsFree;
            }
            Badge.SafeSetActive(isFreeGachaAvailable);
        }
    }
}
