/*
 * Shows a localized line with the number of battles left until the next prize, passed as the
 * string's format argument. The text is hidden when that number is zero or negative.
 */
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.Pvp
{
    public class PvpPrizesView : MonoBehaviour
    {
        [Inject]
        private ILocalizationService _localizationService = null;
        

        [SerializeField]
        private Text nextPrizeText = null;
        
        public void Initialize(int battlesRemaining){
            nextPrizeText.text = _localizationService.GetStringForKey("loc_pvp_battles_to_prices", new object[] {battlesRemaining});
            nextPrizeText.gameObject.SetActive(battlesRemaining > 0);
        }

    }



}
