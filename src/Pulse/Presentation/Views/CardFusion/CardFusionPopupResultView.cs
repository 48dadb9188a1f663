/*
 * Fills the card shown after a fusion: the card art when loadAsset is set, the localized name, a
 * progress text, and one of two message groups chosen by whether the card's Fusion has reached
 * MaxFusion.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.GamerModule;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.CardFusion
{
    public class CardFusionPopupResultView : MonoBehaviour
    {
        [SerializeField] private BaseCardController baseCardController;
        [SerializeField] private Text cardName;

        [SerializeField] private Text fusionLevel;
        [SerializeField] private GameObject messageMaxCardFusedGroup;
        [SerializeField] private GameObject messageMaxLevelIncreasedGroup;

        private ICharacterProfileStats characterProfile;
        private int copies;
        [SerializeField] private bool loadAsset = true;

        public void Setup(ICharacterProfileStats character, int copies)
        {
            characterProfile = character;
            this.copies = copies;
            SetupUI();
        }
        
        
        private void SetupUI()
        {
            if (loadAsset)
            {
                baseCardController.UpdateCharacter(characterProfile, false, false);
                baseCardController.ShowOpacity(false);
            }
            // The progress text set next adds one to both copies and MaxFusion: copies 2 and
            // MaxFusion 4 give "3 / 5". It uses the copies passed to Setup, not the profile's
            // Fusion.
            cardName.text = characterProfile.LocalizedName;

            //Formatted like X / Y so player knows where is currently at in the fusion progress 
            fusionLevel.text = string.Format("{0} / {1}", copies + 1, characterProfile.MaxFusion + 1);

            // Exactly one message group ends up active. Fusion below MaxFusion, for example 2 of
            // 4, shows the max-level-increased group. At or above MaxFusion the max-card-fused
            // group shows instead.
            if (characterProfile.Fusion < characterProfile.MaxFusion)
            {
                messageMaxLevelIncreasedGroup.SetActive(true);
                messageMaxCardFusedGroup.SetActive(false);
            }
            else
            {
                messageMaxLevelIncreasedGroup.SetActive(false);
                messageMaxCardFusedGroup.SetActive(true);
            }
        }
    }
}
