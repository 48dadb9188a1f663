/*
 * Shows an alert while the gamer's collection reports claimable puzzle prizes, and refreshes
 * whenever the data-model service reports an update to the gamer model. The handler is registered
 * after injection and again on each enable, each time after removing it first, and it is removed
 * on disable.
 */
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public class ClaimablePuzzlePrizeAlertBadge : NotificationBadgeController
    {
        [Inject]
        private IGamerService _gamerService;

        [Inject]
        private IDataModelService _dataModelService;

        private IGamerCollection collection;

        public override NotificationBadgeType Type
        {
            get
            {
                return NotificationBadgeType.ClaimablePuzzlePrizeAlert;
            }
        }

        public override bool IsVisible
        {
            get
            {
                // The collection is fetched again on every read; a missing collection hides the
                // badge.
                collection = _gamerService.GetGamerCollection();
                return collection != null ? collection.HasClaimablePuzzlePrizes : false;
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // OnEnable can run before injection, so the null check leaves registration to
            // PostInject in that case.
            if (_dataModelService != null)
            {
                // Removing the handler before adding it means a later enable does not add it a
                // second time.
                _dataModelService.UnregisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
                _dataModelService.RegisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
            }
        }

        protected void OnDisable()
        {
            if (_dataModelService != null)
            {
                _dataModelService.UnregisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
            }
        }

        private void HandleGamerUpdated(object gamerData)
        {
            Refresh();
        }

        protected override void PostInject()
        {
            base.PostInject();
            _dataModelService.UnregisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
            _dataModelService.RegisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
        }
    }
}
