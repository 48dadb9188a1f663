/*
 * Shows one deck character's active skill with +/- buttons for spending skill points on it. The
 * slot does not change points on its own: AddPoint and SubstractPoint report +1 or -1 to the
 * owner's callback, and the owner applies them through UpdateSlotState(int). The IGamerDeckSlot
 * passed in is shared and has its SkillPoints changed directly.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ControllerModels;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Deck
{
    public class SkillPrepSlot : MonoBehaviour
    {
        [Inject]
        private ICharacterService _characterService;
        [Inject]
        private BaseCardFactory _cardFactory;

        [SerializeField]
        private Button addButton;
        [SerializeField]
        private Button substractButton;
        [SerializeField]
        private ExtendedTextController skillName;
        [SerializeField]
        private RectTransform cardContainer;
        [SerializeField]
        private SkillCounterView skillCounterView;

        private IGamerDeckSlot slot;
        private ICharacterProfileStats character;
        private Action<SkillPrepSlot, int> onSkillPointsValueChanged;
        private Action<long> onSlotTapped;

        /// <summary>
        /// A charId of 0 means no character, so the slot is hidden and nothing else is set up;
        /// otherwise injection runs before the service is used. Stats are read with a null class
        /// boost.
        /// </summary>
        public void Initialize(long charId, IGamerDeckSlot slot, Action<SkillPrepSlot, int> onSkillPointsValueChanged, Action<long> onSlotTapped)
        {
            if (charId != 0)
            {
                this.Inject();
                skillName.Inject();
                gameObject.SetActive(true);
                var character = _characterService.GetCharacterProfileStatsById(charId, false, false, null);
                this.onSlotTapped = onSlotTapped;
                this.onSkillPointsValueChanged = onSkillPointsValueChanged;
                this.character = character;
                UpdateSlotState(slot);

                var skill = character.ActiveSkill;
                skillName.Value = skill.LocalizedName;

                CreateCell();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void AddPoint()
        {
            if (onSkillPointsValueChanged != null)
            {
                onSkillPointsValueChanged(this, 1);
            }
        }

        public void SubstractPoint()
        {
            if (onSkillPointsValueChanged != null)
            {
                onSkillPointsValueChanged(this, -1);
            }
        }

        /// <summary>
        /// The increment is applied to the shared slot as given. The buttons then allow subtracting
        /// only above 0 and adding only below the character's SkillCounter; for example, a counter
        /// of 5 with 5 points disables add.
        /// </summary>
        public void UpdateSlotState(int increment)
        {
            slot.SkillPoints += increment;

            substractButton.interactable = slot.SkillPoints > 0;
            addButton.interactable = slot.SkillPoints < character.SkillCounter;
            skillCounterView.UpdateView(character.SkillCounter, slot.SkillPoints, false);
        }

        /// <summary>
        /// Each call instantiates another card under the container, placed at its origin with unit
        /// scale.
        /// </summary>
        public void CreateCell()
        {
            var card = _cardFactory.Create();
            card.Initialize(new BaseCardControllerModel(this.character));
            card.transform.SetParent(cardContainer);
            card.transform.localPosition = Vector3.zero;
            card.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Replaces the tracked slot without changing its points, and refreshes the view and
        /// buttons with the same rules as the increment overload.
        /// </summary>
        public void UpdateSlotState(IGamerDeckSlot newSlot)
        {
            this.slot = newSlot;
            skillCounterView.UpdateView(character.SkillCounter, slot.SkillPoints, false);
            substractButton.interactable = slot.SkillPoints > 0;
            addButton.interactable = slot.SkillPoints < character.SkillCounter;
        }

        public void OnSlotTapped()
        {
            if (onSlotTapped != null)
            {
                onSlotTapped(character.Id);
            }
        }
    }
}
