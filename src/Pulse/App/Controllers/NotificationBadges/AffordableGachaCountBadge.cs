/*
 * Counts how many times the player can pay for one gacha offer with the balance of the offer's
 * currency, and keeps that count current by listening for currency updates. Init must run before
 * the badge is used. It stores the offer, moves the listener to a currency created for the offer's
 * product type and id, and refreshes. OnDestroy removes the listener and resets the currency.
 */
using System;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.CurrencyModule.Factories;
using Zenject;
using BridaFen.Pulse.App.CurrencyModule.Model;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public class AffordableGachaCountBadge : NotificationBadgeController
    {
        [Inject]
        private ICurrencyBalanceControllerFactory currencyBalanceControllerFactory;

        private int affordableGachaCount = 0;
        private ICurrency currency;
        private IGamerGachaOffer gachaOffer = null;

        private bool registered;

        public override int Count
        {
            get
            {
                return affordableGachaCount;
            }
        }

        protected override void PostInject()
        {
            base.PostInject();
        }

        public void Init(IGamerGachaOffer gachaOffer)
        {
            this.gachaOffer = gachaOffer;
            if (currency != null && registered)
            {
                currency.UnregisterCurrencyUpdatedListener(OnCurrencyAmountUpdated);
            }
            currency = currencyBalanceControllerFactory.Create(gachaOffer.ProductType, gachaOffer.ProductId);
            // The listener moves to the currency of the current offer on every Init.
            currency.RegisterCurrencyUpdatedListener(OnCurrencyAmountUpdated);
            registered = true;
            Refresh();
        }

        protected override void OnDestroy()
        {
            if(currency != null)
            {
                currency.UnregisterCurrencyUpdatedListener(OnCurrencyAmountUpdated);
                currency.Reset();
            }
            base.OnDestroy();
        }

        public override void Refresh()
        {
            if (gachaOffer == null)
                return;

            if (gachaOffer.Price > 0)
            {
                // Integer division: a balance of 250 at a price of 100 gives 2, and any balance
                // below the price gives 0.
                affordableGachaCount = currency.Amount / gachaOffer.Price;
            }
            else if (gachaOffer.IsFree && gachaOffer.IsSpinnable)
            {
                // A zero-price offer counts as one spin only when it is both free and spinnable;
                // in any other case the count keeps its earlier value.
                affordableGachaCount = 1;
            }
            base.Refresh();
        }

        private void OnCurrencyAmountUpdated(int amount)
        {
            Refresh();
        }

        public override NotificationBadgeType Type => NotificationBadgeType.AffordableGachaCount;

        /// <summary>
        /// This reads the offer, so Init must come first. A free, spinnable offer shows even at a
        /// count of zero.
        /// </summary>
        public override bool IsVisible => (affordableGachaCount > 0 || gachaOffer.IsFree) && gachaOffer.IsSpinnable;

    }
}
