/*
 * Fills a card popup from one character profile. Setup stores the profile and then pushes its
 * values into each child view: the shared card controller, the fusion and level widgets, and the
 * name label. The name goes through the localization service that Zenject injects. Setup must
 * therefore run only after injection, or the name lookup has no service to call.
 */
using BridaFen.BridaFenLocalization;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.CardAbsolution
{
    public class CardAbsolutionPopupView : MonoBehaviour
    {
        /// <summary>
        /// Filled by Zenject when the object is injected, not through the inspector, so it is empty
        /// until injection has run.
        /// </summary>
        [Inject] private IBridaFenLocalizationService _localizationService;

        [SerializeField] private BaseCardController baseCardController = default;
        [SerializeField] private Text cardName = default;
        [SerializeField] private CardFusionView cardFusion = default;
        [SerializeField] private CardLevelView cardLevel = default;

        private ICharacterProfileStats character = default;

        /// <summary>
        /// Call this each time the popup is shown for a character; the UI is only refreshed here,
        /// not when the profile changes later.
        /// </summary>
        public void Setup(ICharacterProfileStats character)
        {
            this.character = character;
            this.SetupUI();
        }

        private void SetupUI()
        {
            baseCardController.UpdateCharacter(character);
            // The popup shows the card at full opacity.
            baseCardController.ShowOpacity(false);
            cardFusion.UpdateView(character.Fusion, character.MaxFusion);
            cardLevel.SetRatio(character.Level, character.LevelMax);
            // NameLK is treated as a localization key, and the label shows the string the service
            // returns for it.
            cardName.text = LocalizeText(character.NameLK);
        }

        private string LocalizeText(string key)
        {
            return _localizationService.GetStringForKey(key);
        }
    }
}
