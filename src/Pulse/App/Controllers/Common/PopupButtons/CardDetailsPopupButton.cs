/*
 * Opens CardDetailsPopup for a character loaded by id, with stats adjusted from this button's
 * public fields just before each push.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.Models;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common.PopupButtons
{
    public class CardDetailsPopupButton : BasePopupButton
    {
        protected override string popupName
        {
            get
            {
                return "CardDetailsPopup";
            }
        }

        public long characterId;
        public bool ignoreOwnedCard;
        public bool maxLevel;
        public int skillLevel;
        public int characterLevel;

        public IEnemyCharacterStats enemyCharacterStats;

        [Inject]
        private ICharacterService _characterService;

        protected override PopupRequestModel popupRequestModel
        {
            get
            {
                // The stats object is changed in place here. Enemy stats are always copied in, and
                // the level is replaced only when ignoreOwnedCard is set.
                ICharacterProfileStats characterStats =
                    _characterService.GetCharacterProfileStatsById(characterId, ignoreOwnedCard);

                characterStats.EnemyCharacterStats = enemyCharacterStats;

                if (ignoreOwnedCard)
                {
                    // maxLevel wins over characterLevel. For example, with maxLevel false and
                    // characterLevel 20 the popup gets level 20; with maxLevel true it gets
                    // MinMaxLevel.
                    if (maxLevel)
                    {
                        characterStats.Level = characterStats.MinMaxLevel;
                    }
                    else
                    {
                        characterStats.Level = characterLevel;
                    }
                }

                return _popupRequestService.GetCardDetailsPopup(popupName, characterStats, HandlePopupClosed, null, skillLevel);
            }
        }
    }
}
