/*
 * Drives a general character card by forwarding state to a BaseCardView and to optional visual
 * parts: rarity VFX, a background banner, an info highlight view and a saturation helper.
 * Initialize takes the character from its controller model and passes it through UpdateCharacter.
 * UpdateCharacter remembers the last character Id so that asset type and resolution are copied to
 * the view only when the character changes, then refreshes the view on every call. The optional
 * parts are null-checked before use, while most members expect baseCardView to be assigned.
 */
namespace BridaFen.Pulse.App.Controllers.Card
{
    using System.Collections.Generic;
    using ControllerModels;
    using Domain.GamerModule;
    using Domain.GamerModule.Constants;
    using Domain.Models;
    using Presentation.Views.GamerViewModule;
    using Presentation.Views.CardDetails;
    using Presentation.Views.Utils;
    using UnityEngine;

    public class BaseCardController : AbstractCardController<BaseCardControllerModel, ICharacter>
    {
        [SerializeField]
        protected BaseCardView baseCardView;

        [SerializeField]
        private GameObject rarityVFXContainer;

        [SerializeField]
        private GameObject backgroundBanner;

        [SerializeField]
        private CardInfoHighlightView cardInfoHighlightView;

        [SerializeField]
        private SaturationHelper saturationHelper;

        /// <summary>
        /// Id of the last character whose asset settings reached the view. It starts at 0 and
        /// ClearData does not reset it, so after a clear, setting the same character again does not
        /// count as new.
        /// </summary>
        private long prevCharacterID;

        public BaseCardController()
        {
        }

        public bool HasCharacter()
        {
            return !(this.CharacterModel == null);
        }


        public override bool IsLoaded
        {
            // Returns false when no view is assigned, unlike the two flags below, which read the
            // view directly.
            get { return this.baseCardView != null && this.baseCardView.IsAssetLoaded; }
        }

        public override bool IsDefaultAssetLoaded
        {
            get { return this.baseCardView.IsDefaultAssetLoaded; }
        }

        public override bool IsAssetVisible
        {
            get { return this.baseCardView.IsAssetVisible; }
        }


        public override void Initialize(BaseCardControllerModel controllerModel)
        {
            ICharacter cardCharacterModel = controllerModel.characterModel;
            // Uses the typed override, so the new-character check and the view refresh both run.
            this.UpdateCharacter(cardCharacterModel);
        }

        public override void ClearData()
        {
            this.CharacterModel = null;

            this.baseCardView.Clear();
        }

        public void SetBackgroundBannerState(bool state)
        {
            if (this.backgroundBanner)
            {
                this.backgroundBanner.SetActive(state);
            }
        }

        public void ShowFaceRepresentation(bool show)
        {
            this.baseCardView.ShowFaceRepresentation(show);
            
            
        }

        public void UseFace(bool useFace)
        {
            this.baseCardView.UseFace(useFace);
        }

        public override void UpdateCharacter(ICharacter characterModel, bool isLeader = false, bool isEnemy = false)
        {
            // Computed before base stores the model, and a null model never counts as new.
            // Example: prevCharacterID 12 with incoming Id 12 gives false, so only UpdateView
            // runs; incoming Id 15 gives true, so 15 is saved and the asset settings are copied.
            bool isNewCharacter = characterModel != null && this.prevCharacterID != characterModel.Id;
            base.UpdateCharacter(characterModel, isLeader, isEnemy);

            if (this.baseCardView)
            {
                if (isNewCharacter)
                {
                    this.prevCharacterID = characterModel.Id;

                    // Asset settings reach the view only on a character change, so a change to
                    // AssetType has no effect until a different character is set.
                    this.baseCardView.AssetType = this.AssetType;

                    this.baseCardView.AssetResolution = this.AssetResolution;
                }
            }

            // Runs on every call, including a null model; in that case IsCardEnabled is false and
            // isNewCharacter is false.
            this.baseCardView.UpdateView(this.IsCardEnabled(), this.CharacterModel, isNewCharacter);
        }

        protected bool IsCardEnabled()
        {
            return this.CharacterModel != null;
        }

        public void UpdateOverlayColor(Color newColor)
        {
            if (this.baseCardView.portraitOverlay != null)
            {
                // Activates the overlay before tinting it; nothing in this class turns it off
                // again.
                this.baseCardView.portraitOverlay.gameObject.SetActive(true);
                this.baseCardView.portraitOverlay.color = newColor;
            }
        }

        public override void ShowOpacity(bool show)
        {
            if (this.baseCardView != null)
            {
                this.baseCardView.ShowOpacity(show);
            }
        }

        public override void GreyOutCard(bool greyOut)
        {
            if (this.saturationHelper != null)
            {
                // The flag is inverted: greying out disables the helper, and false enables it
                // again.
                this.saturationHelper.SetEnabled(!greyOut);
            }
        }

        public override void ShowRarityVFX(bool show)
        {
            if (this.rarityVFXContainer != null)
            {
                this.rarityVFXContainer.SetActive(show);
            }
        }

        public override void ShowDeckIndicators(List<int> deckIndexes)
        {
            if (this.cardInfoHighlightView == null)
            {
                return;
            }

            this.cardInfoHighlightView.ShowDeckIndicators(deckIndexes);
        }

        public override void ShowAttributeHighlightForCharacterProfileStats(string statType,
            ICharacterProfileStats character)
        {
            if (this.cardInfoHighlightView == null)
            {
                return;
            }

            this.cardInfoHighlightView.ShowAttributeHighlightForCharacterProfileStats(statType, character);
        }

        public override void ShowAttributeHighlightForCharacter(string statType, ICharacter character)
        {
            if (this.cardInfoHighlightView == null)
            {
                return;
            }

            this.cardInfoHighlightView.ShowAttributeHighlightForCharacter(statType, character);
        }

        public override void HideInfoHighlight()
        {
            if (this.cardInfoHighlightView == null)
            {
                return;
            }

            this.cardInfoHighlightView.Hide();
        }

        /// <summary>
        /// Forwarded without a null check, unlike the optional parts above.
        /// </summary>
        public override void SetRarityActive(bool active)
        {
            baseCardView.SetRarityActive(active);
        }
    }
}
