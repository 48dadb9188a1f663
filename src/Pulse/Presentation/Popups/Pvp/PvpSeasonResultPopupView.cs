/*
 * Shows a PvP season result: the tier icon and localized tier name, a bonus line when bonus points
 * are positive, and a reward badge when a season is supplied. The injected localization service is
 * used only to format the bonus text.
 */
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.EventRewardModule;
using BridaFen.Pulse.Presentation.Views.Pvp;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Popups.Pvp
{
    public class PvpSeasonResultPopupView : MonoBehaviour
    {
        #region Serialized Fileds
        [SerializeField]
        private PvpTierView tierView;

        [SerializeField]
        private Text tierText;

        [SerializeField]
        private Text bonusText;

        [SerializeField]
        private EventRewardBadgeView pvpEventRewardView;

        [SerializeField]
        private GameObject bonusContainer;

        #endregion

        #region Injected Properties
        [Inject]
        private ILocalizationService _localizationService;

        #endregion

        #region Public Methods

        public void SetUI(IPvpTiers tier, int bonusPoints, IPvpSeason pvpSeason)
        {
            tierView.SetTier(tier);
            tierText.text = tier.LocalizedName;

            // Zero or negative points hide the bonus container. A positive count, such as 50, is
            // passed as an argument with the bonus localization key, and the container is not
            // switched on here.
            if (bonusPoints > 0)
                bonusText.text = _localizationService.GetStringForKey("loc_pvp_bonus_description", bonusPoints);
            else
                bonusContainer.SetActive(false);

            // With a season the badge is shown and set up from it; otherwise it is hidden.
            if (pvpSeason != null)
            {
				pvpEventRewardView.gameObject.SetActive(true);
                pvpEventRewardView.Setup(pvpSeason, null);
            }
            else
            {
                pvpEventRewardView.gameObject.SetActive(false);
            }
        }

        #endregion
    }
}
