namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
	using System.Collections.Generic;
    using BridaFen.MVP.Popups.Messages;
    using BridaFen.Pulse.App.AudioModule;
    using BridaFen.Pulse.App.Controllers.Common;
    using BridaFen.Pulse.App.Controllers.Deck;
    using BridaFen.Pulse.App.Controllers.ErrorController;
    using BridaFen.Pulse.App.Controllers.MainMenu;
    using BridaFen.Pulse.App.Common.Services;
    using BridaFen.Pulse.App.LoadingModule;
    using BridaFen.Pulse.App.Services;
    using BridaFen.Pulse.App.UIControllers;
    using BridaFen.Pulse.Domain.AudioModule;
    using BridaFen.Pulse.Domain.DeckModule.Services;
    using BridaFen.Pulse.Domain.ErrorModule.Constants;
    using BridaFen.Pulse.Domain.GamerModule;
    using BridaFen.Pulse.Domain.GamerModule.Constants;
    using BridaFen.Pulse.Domain.Models;
    using BridaFen.Pulse.Domain.Services;
    using BridaFen.Pulse.Presentation.Popups.SkillPrep;
    using UnityEngine;
    using Zenject;
    using BridaFen.MVP.Popups.Base;

    /// <summary>
    /// Controller to manage the pop up which allows the user to assign skill points to his cards of the prep deck
    /// </summary>
    public class SkillPrepPopupController : BaseModelPopupController<SkillPrepPopupModel, SkillPrepPopupRequestData>
    {
        /// <summary>
        /// Skill point editor. Changes are made on a clone of the current deck and reach the deck
        /// service only through SaveAndHide.
        /// </summary>
        [Inject] private IFooterController _footerController;
        [Inject] private IHeaderController _headerController;
        [Inject] private IDeckService _deckService;
        [Inject] private IErrorController _errorController;
        [Inject] private IPopupRequestService _popupRequestService;
        [Inject] private IPopupService _popupService;
        [SerializeField]
        private SkillPrepPopupView popupView;

        private IGamerDeck currentDeck;
        private bool shouldShowFooter;
        private bool shouldShowHeader;
        private int maxSkillPointsNumber;

        /// <summary>
        /// Hides the footer and header and sets up the skill prep view with a copy of the current deck
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            _footerController.Display = false;
            _headerController.Display = false;
            // The maximum is read once; it limits both the points available and the points handed
            // back.
            maxSkillPointsNumber = _deckService.GetMaxSkillPoints();
            // A clone, so edits that are cancelled never touch the service's deck.
            currentDeck = _deckService.GamerDecks[_deckService.GetCurrentDeckIndex()].Clone() as IGamerDeck;
            List<IGamerDeckSlot> gamerDeckSlots = new List<IGamerDeckSlot>();
            // Slots are gathered in key order, while GetAvailableSkillPoints walks indices 0 to
            // DeckLength-1.
            foreach (int deckIndex in currentDeck.Slots.Keys)
            {
                gamerDeckSlots.Add(currentDeck.GetDeckSlotAtIndex(deckIndex));
            }

            int availableSkillPoints = GetAvailableSkillPoints();
            popupView.Initialize(currentDeck.DeckLength, currentDeck.Characters, gamerDeckSlots, ChangeSkillPoints, ShowCardPopup, OnDropDownSelected);
            popupView.UpdateVisualState(availableSkillPoints, maxSkillPointsNumber);
        }

        /// <summary>
        /// Calls the auto assign skill points functionality when the player selects and option on the drop down
        /// </summary>
        /// <param name="dropDownKey"></param>
        public void OnDropDownSelected(string dropDownKey)
        {
            DeckConstants.AutoSkillPointsOptions option =
                DeckConstants.AutoSkillPointsOptionLocalization[dropDownKey];

            // Auto-assign and clear both work on the service's deck and then reload the clone,
            // which throws away any unsaved manual edits.
            _deckService.AutoAssignSkillPoints(option);
            RefreshSkillPoints();
        }

        /// <summary>
        /// Updates the Deck Slot and therefore the Deck, as well as the available skill points whenever the player hits a 
        /// + or - button in the prep skill deck popup
        /// </summary>
        /// <param name="slot">the slot which has to be updated</param>
        /// <param name="increment">the amount by which the slot will be updated</param>
        public void ChangeSkillPoints(SkillPrepSlot slot, int increment)
        {
            int availableSkill = GetAvailableSkillPoints();
            // Keeps the available points between 0 and the maximum. Example: max 10 and 3
            // available allows +3 and -7, but rejects +4 and -8.
            if (availableSkill - increment >= 0 && availableSkill - increment <= maxSkillPointsNumber)
            {
                slot.UpdateSlotState(increment);
                availableSkill -= increment;
                AudioTrigger.Selection.PlaySfx();
            }
            else
            {
                AudioTrigger.Error.PlaySfx();
            }

            // The view is updated even when a change is rejected, so it always shows the current
            // count.
            popupView.UpdateVisualState(availableSkill, maxSkillPointsNumber);
        }

        /// <summary>
        /// Gets the available skill points that remain unnassigned and can be assigned to the cards in the prep deck
        /// </summary>
        /// <returns>The available skill points that remain unnassigned and can be assigned to the cards in the prep deck</returns>
        public int GetAvailableSkillPoints()
        {
            int totalCurrentSkillPoints = 0;
            for (int i = 0; i < currentDeck.DeckLength; i++)
            {
                IGamerDeckSlot currentSlot = currentDeck.GetDeckSlotAtIndex(i);
                if(currentSlot != null)
                {
                    // Empty slots are skipped and count as zero points.
                    totalCurrentSkillPoints += currentSlot.SkillPoints;
                }
            }
            // The result can be negative if the deck already holds more points than the current
            // maximum.
            int availablePoints = maxSkillPointsNumber - totalCurrentSkillPoints;
            return availablePoints;
        }

        /// <summary>
        /// Saves the latest changes made to the skill points in the deck and closes the popup once saved
        /// </summary>
        public void SaveAndHide()
        {
            // The edited clone replaces the stored deck before saving; on error it stays replaced
            // and the popup stays open.
            _deckService.GamerDecks[_deckService.GetCurrentDeckIndex()] = currentDeck;
            _deckService.SaveDecks(Close, OnSaveDeckError);
        }

        private void OnSaveDeckError(IErrors error)
        {
            _errorController.ProcessError(error);
        }

        /// <summary>
        /// Closes the skill prep popup. Also restores the display state of the footer and header controllers
        /// </summary>
        public override void Close()
        {
            // Restores the header and footer visibility that the request data gave, rather than
            // whatever was showing before.
            _footerController.Display = _modelData.shouldShowFooter;
            _headerController.Display = _modelData.shouldShowHeader;
            base.Close();
        }

        /// <summary>
        /// Clears all skill points in the deck and then refreshes the prep deck
        /// </summary>
        public void ClearSkillPoints()
        {
            _deckService.ClearSkillPoints();
            RefreshSkillPoints();
        }

        /// <summary>
        /// Refreshes the prep deck
        /// </summary>
        public void RefreshSkillPoints()
        {
            // Replaces the working copy, so edits that were not saved are lost.
            currentDeck = _deckService.GamerDecks[_deckService.GetCurrentDeckIndex()].Clone() as IGamerDeck;
            List<IGamerDeckSlot> gamerDeckSlots = new List<IGamerDeckSlot>();
            foreach (int deckIndex in currentDeck.Slots.Keys)
            {
                gamerDeckSlots.Add(currentDeck.GetDeckSlotAtIndex(deckIndex));
            }
            popupView.RefreshDeckSlots(gamerDeckSlots);

            int availableSkillPoints = GetAvailableSkillPoints();
            popupView.UpdateVisualState(availableSkillPoints, maxSkillPointsNumber);
        }

        private void ShowCardPopup(long characterId)
        {
            popupView.ShowParticleEffect(false);
            // When card details close, the skill point display is refreshed.
            PopupRequestModel popupRequestModel = _popupRequestService.GetCardDetailsPopup("CardDetailsPopup", characterId, () => popupView.UpdateVisualState(GetAvailableSkillPoints(), maxSkillPointsNumber));
            _popupService.Push(popupRequestModel, LoadingType.TimeBasedSpinnerOverlay);
        }
    }
}
