/*
 * Draws a revealed card. Setup stores the profile and whether to show the new label, then updates
 * the card and toggles the label. It sets the name by looking up the profile's NameLK key through
 * the injected localization service, rather than reading a ready-made localized name.
 */
using BridaFen.BridaFenLocalization;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.GamerModule;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.CardReveal
{
    public class CardRevealPopupView : MonoBehaviour
    {
        [Inject] private IBridaFenLocalizationService _localizationService;

        [SerializeField] private BaseCardController baseCardController;
        [SerializeField] private Text cardName;
        [SerializeField] private GameObject newLabel;

        private ICharacterProfileStats characterProfile;
        private bool showNewLabel;

        public void Setup(ICharacterProfileStats character, bool showNewLabel)
        {
            characterProfile = character;
            this.showNewLabel = showNewLabel;
            SetupUI();
        }

        private void SetupUI()
        {
            baseCardController.UpdateCharacter(characterProfile, false, false);
            baseCardController.ShowOpacity(false);
            newLabel.SetActive(showNewLabel);
            cardName.text = LocalizeText(characterProfile.NameLK);
        }

        /// <summary>
        /// Returns whatever string the service maps the key to.
        /// </summary>
        private string LocalizeText(string key)
        {
            return _localizationService.GetStringForKey(key);
        }
    }
}
