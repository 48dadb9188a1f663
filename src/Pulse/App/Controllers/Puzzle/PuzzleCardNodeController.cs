/*
 * Drives one card slot in a puzzle. It shows the character, marks it checked when the slot is
 * filled, and sets up the slot's new-card badge. Selecting the slot opens a card details popup for
 * the chosen profile stats and plays a tap sound.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.NotificationBadges;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.PuzzleModule;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.App.AudioModule;

namespace BridaFen.Pulse.App.Controllers.Puzzle
{
    public class PuzzleCardNodeController : MonoBehaviour
    {
        [Inject]
        private IPopupRequestService _popupRequestService;
        [Inject]
        private IPopupService _popupService;
        [Inject]
        private ICharacterService _characterService;

        [SerializeField]
        private PuzzleCardNodeView nodeView;
        [SerializeField]
        private NewCardInPuzzleNewBadge newBadge;

        /// <summary>
        /// Chosen in Initialize: the gamer's own stats when the slot is checked, otherwise the
        /// character at its maximum level, so the details popup shows the best version of a card
        /// not yet owned.
        /// </summary>
        ICharacterProfileStats characterProfileStats;
        private bool isChecked;

        public void Awake()
        {
            // The badge stays hidden until Initialize supplies the puzzle, slot and character it
            // belongs to.
            newBadge.gameObject.SetActive(false);
        }

        public void Initialize(long puzzleId, int slotIdx, bool isChecked, ICharacter character)
        {
            this.isChecked = isChecked;
            this.characterProfileStats = (isChecked) ? _characterService.GetCharacterProfileStatsById(character.Id) : _characterService.GetMaxLevelCharacter(character.Id);
            nodeView.Initialize(character);
            if (this.isChecked)
                nodeView.CheckCard();
            newBadge.gameObject.SetActive(true);
            newBadge.Init(puzzleId, slotIdx, character.Id);
        }

        public void SelectCard()
        {
            var message = _popupRequestService.GetCardDetailsPopup("CardDetailsPopup", characterProfileStats, null, null);
            _popupService.Push(message, LoadingType.TimeBasedSpinnerOverlay);

            AudioTrigger trigger = AudioTrigger.Card_tap;
            trigger.PlaySfx();
        }
    }
}
