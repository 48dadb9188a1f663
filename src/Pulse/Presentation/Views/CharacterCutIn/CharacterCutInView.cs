/*
 * Shows a character on a card with its localized name. For a fusion it fills localized result
 * texts, the detail one formatted with fusionValue and the character's MaxFusion; otherwise both
 * result texts are cleared.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.CharacterCutIn
{
    public class CharacterCutInView : MonoBehaviour
    {
        [Inject]
        private ILocalizationService _localizationService;

        [SerializeField] private AbstractCardController cardController;

        [SerializeField] private Text titleText;
        [SerializeField] private Text resultText;
        [SerializeField] private Text resultDetailsText;

        private void Start()
        {
            this.Inject();
        }

        /// <summary>
        /// fusionValue defaults to -1 and is read only when fusion is true; the localization
        /// service is used only in that branch.
        /// </summary>
        public void SetCharacter(ICharacter character, bool fusion = false, int fusionValue = -1)
        {
            cardController.UpdateCharacter(character, false, false);

            titleText.text = character.LocalizedName;

            if (fusion)
            {
                resultText.text = _localizationService.GetStringForKey("FUSED");
                resultDetailsText.text = _localizationService.GetStringForKey("FUSED {0}/{1}", fusionValue, character.MaxFusion);
            }
            else
            {
                resultText.text = string.Empty;
                resultDetailsText.text = string.Empty;
            }
        }
    }
}
