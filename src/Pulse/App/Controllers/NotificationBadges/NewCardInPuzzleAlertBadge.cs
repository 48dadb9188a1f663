/*
 * Shows an alert when any checked slot of any of the gamer's puzzles still has its new badge
 * visible. Reading IsVisible builds one key per puzzle, slot and card, registers those keys with
 * the badge service and asks whether any is visible. A gamer data update triggers a refresh. The
 * handler is registered on enable and after injection, and removed on disable.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.Constants;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public class NewCardInPuzzleAlertBadge : NotificationBadgeController
    {
        [Inject]
        IGamerService _gamerService;

        [Inject]
        IDataModelService _dataModelService;

        /// <summary>
        /// Refetched on every visibility check.
        /// </summary>
        IGamerCollection collection;

        /// <summary>
        /// Reused across checks and cleared first, so keys don't pile up.
        /// </summary>
        List<string> badgeIds = new List<string>();

        public override NotificationBadgeType Type 
        {
            get { return NotificationBadgeType.NewCardInPuzzleAlert; }
        }

        public override bool IsVisible { 
            get {
                collection = _gamerService.GetGamerCollection();
                if (collection == null) 
                {
                    // No collection yet means nothing to flag.
                    return false;
                }
                badgeIds.Clear();
                foreach(var puzzle in collection.Puzzle) {
                    foreach(var checkedIdx in puzzle.Value.Checked) {
                        badgeIds.Add(NotificationBadgeKeys.NewCardInPuzzleFormat(puzzle.Key, checkedIdx, puzzle.Value.PuzzleBoardModel.GetCardId(checkedIdx)));
                    }
                }
                // Keys must be registered before they can be queried below.
                _notificationBadgeService.AddNewBadges(badgeIds, true);

                return _notificationBadgeService.AreAnyBadgesVisible(badgeIds);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if(_dataModelService != null)
            {
                // Unregistering first keeps a repeated enable from adding the handler twice. The
                // null check covers enables that run before injection.
                _dataModelService.UnregisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
                _dataModelService.RegisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
            }
        }

        protected void OnDisable()
        {
            if(_dataModelService != null)
            {
                _dataModelService.UnregisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
            }
        }
        
        void HandleGamerUpdated(object gamerData)
        {
            Refresh();
        }
        
        protected override void PostInject()
        {
            base.PostInject();
            // Also registers here, since an OnEnable before injection found no service.
            _dataModelService.UnregisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
            _dataModelService.RegisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
        }
    }
}
