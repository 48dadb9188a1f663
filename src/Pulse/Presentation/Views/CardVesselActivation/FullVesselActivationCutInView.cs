/*
 * Fills a cut-in showing a card, its localized name and its skill counter before and after
 * activation. The initial label shows BaseSkillCounter and the final label shows SkillCounter,
 * each written out as its number.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.GamerModule;
using UnityEngine;
using UnityEngine.UI;
using static BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants;

namespace BridaFen.Pulse.Presentation.Views.CardVesselActivation
{
    public class FullVesselActivationCutInView : MonoBehaviour
    {
        [SerializeField] private BaseCardController cardController;
        [SerializeField] private Text cardName;
        [SerializeField] private Text initialValueLabel;
        [SerializeField] private Text finalValueLabel;

        public void Initialize(ICharacterProfileStats characterStats)
        {
            cardController.UpdateCharacter(characterStats, false, false);
            cardName.text = characterStats.LocalizedName;
            initialValueLabel.text = $"{string.Empty}{characterStats.BaseSkillCounter}";
            finalValueLabel.text = $"{string.Empty}{characterStats.SkillCounter}";
        }
    }
}
