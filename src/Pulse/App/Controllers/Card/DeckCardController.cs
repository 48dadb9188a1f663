/*
 * Controls one card slot in a deck view. Initialize takes the selection callback from the model
 * and passes the model's character and leader flag to UpdateCharacter. UpdateCharacter hides the
 * slot for a null character and otherwise refreshes the wrapped BaseCardController and skill
 * counter. SelectCharacter reports the current character to the stored callback, and the collider
 * methods switch the card's 2D collider on or off.
 */
using System;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using BridaFen.Pulse.App.Controllers.ControllerModels;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.Card
{
    public class DeckCardController : AbstractCardController<DeckCardControllerModel, ICharacter>
    {
        [SerializeField] private BaseCardController baseCardController;
        [SerializeField] private SkillCounterView skillCounterView;
        [SerializeField] private Collider2D collider2d;
        
        /// <summary>
        /// Starts as a no-op lambda, but Initialize replaces it with the model's callback, which
        /// may be null; SelectCharacter checks for that.
        /// </summary>
        private event Action<ICharacter> OnSelectCharacter = (ICharacter a) => {};
        
        public IGamerDeckSlot GamerDeckSlot { get; set; }

        /// <summary>
        /// Returns 0 when no character is set, for example after ClearData.
        /// </summary>
        public long CharacterId
        {
            get
            {
                long id = 0;
                if (CharacterModel != null)
                {
                    id = CharacterModel.Id;
                }
                return id;
            }
        }

        public override bool IsLoaded
        {
            get
            {
                return baseCardController.IsLoaded;
            }
        }

        public override void Initialize(DeckCardControllerModel dataModel)
        {
            this.OnSelectCharacter = dataModel.onSelectCharacterEvent;
            UpdateCharacter(dataModel.characterModel, dataModel.isLeader);
        }

        /// <summary>
        /// Only drops the model reference; the card visuals and the object's active state stay as
        /// they were until the next UpdateCharacter.
        /// </summary>
        public override void ClearData()
        {
            CharacterModel = null;
        }

        public override void UpdateCharacter(ICharacter characterModel, bool isLeader = false, bool isEnemy = false)
        {
            CharacterModel = characterModel;
            // A null character deactivates the whole slot rather than drawing an empty card.
            gameObject.SetActive(characterModel != null);
            baseCardController.AssetType = AssetType;
            baseCardController.AssetResolution = AssetResolution;
            // Skill points fall back to 0 when the slot is not bound to a deck slot.
            int skillPoints = GamerDeckSlot == null ? 0 : GamerDeckSlot.SkillPoints;
            // A character that is not ICharacterProfileStats is drawn from its base data and shows
            // BaseSkillCounter. A profile-stats character takes the else branch and shows its own
            // SkillCounter.
            if (CharacterModel as ICharacterProfileStats == null && characterModel != null)
            {
                baseCardController.UpdateCharacter(characterModel);
                skillCounterView.UpdateView(characterModel.BaseSkillCounter, skillPoints);
            }
            else
            {
                // Here the model is either profile stats or null. The null case still reaches
                // baseCardController.UpdateCharacter but skips the skill counter.
                var bcA = CharacterModel as ICharacterProfileStats;
                baseCardController.UpdateCharacter(bcA);
                if (bcA != null)
                    skillCounterView.UpdateView(bcA.SkillCounter, skillPoints);
            }            
        }

        public void SelectCharacter()
        {
            if (this.OnSelectCharacter != null)
                this.OnSelectCharacter(CharacterModel);
        }

        /// <summary>
        /// Null-checked, unlike the other calls here, so it does nothing when no card controller is
        /// assigned.
        /// </summary>
        public override void ShowOpacity(bool show)
        {
            if (baseCardController != null)
            {
                baseCardController.ShowOpacity(show);
            }
        }

        public void EnableCollider()
        {
            collider2d.enabled = true;
        }

        public void DisableCollider()
        {
            collider2d.enabled = false;
        }
    }
}
