/*
 * Updates the guild war bonus header: it enters a bonus state, sets the player and opponent
 * progress bars, and fills the labels that state calls for. In the active state the header and
 * footer messages are localized with the threshold and bonus points and both point labels are
 * blanked; in a claimed state the bonus points appear on the claiming side only. Other states
 * change only the state and the bars, leaving text from earlier calls.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using EnhancedUI;
using UnityEngine;
using BridaFen.Utils;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
	public class GuildWarHeaderBonusController : MonoBehaviour
	{
	    const string HEADER_ACTIVE_MESSAGE_LOC_KEY  = "guild_war_points_bar_first_to_reach";
	    const string FOOTER_ACTIVE_MESSAGE_LOC_KEY      = "guild_war_points_bar_bonus_active_label";

        [Inject]
	    private ILocalizationService _localizationService;

        [SerializeField]
        private GuildWarHeaderBonusStateController bonusStateController;

        [SerializeField]
        private ExtendedTextController playerGuildEventPoints;

        [SerializeField]
        private ExtendedTextController opponentGuildEventPoints;

        [SerializeField]
        private ProgressBarController playerGuildProgressBarController;

        [SerializeField]
        private ProgressBarController opponentGuildProgressBarController;

        [SerializeField]
	    private Text headerActiveMessage;

        [SerializeField]
	    private Text footerActiveMessage;

        /// <summary>
        /// One-element argument arrays made in Awake and reused for every localization call, so
        /// UpdateProgress must not run before Awake.
        /// </summary>
        string [] headerActiveMessageArguments;
        string [] footerActiveMessageArguments;

        private void Awake() {
            headerActiveMessageArguments        = new string[1];
            footerActiveMessageArguments        = new string[1];
        }

        public void UpdateProgress(GuildWarConstants.GuildWarHeaderBonusStates state, float playerGuildPercentage, float opponentGuildPercentage, int bonusThreshold, int bonusPoints) {
            bonusStateController.EnterState(state, true);

            playerGuildProgressBarController.SetProgress(playerGuildPercentage);
            opponentGuildProgressBarController.SetProgress(opponentGuildPercentage);

            switch (state) {
                case GuildWarConstants.GuildWarHeaderBonusStates.ACTIVE:
                    // For example, threshold 500 and bonus 50 pass "500" into the header message
                    // and "50" into the footer message.
                    UpdateHeaderActiveMessage(bonusThreshold.ToString());
                    UpdateFooterActiveMessage(bonusPoints.ToString());
                    // Blanked so no points figure from an earlier claimed state lingers.
                    playerGuildEventPoints.Value    = string.Empty;
                    opponentGuildEventPoints.Value  = string.Empty;
                    break;
                case GuildWarConstants.GuildWarHeaderBonusStates.CLAIMED_BY_PLAYER_GUILD:
                    playerGuildEventPoints.Value    = bonusPoints.ToString();
                    opponentGuildEventPoints.Value  = string.Empty;
                    break;
                case GuildWarConstants.GuildWarHeaderBonusStates.CLAIMED_BY_OPPONENT_GUILD:
                    opponentGuildEventPoints.Value  = bonusPoints.ToString();
                    playerGuildEventPoints.Value    = string.Empty;
                    break;
                default:
                    break;
            }
        }

        private void UpdateHeaderActiveMessage(string value) {
            headerActiveMessageArguments[0]     = value;
            // The argument is stored even when no header Text is assigned; only the lookup is
            // skipped.
            if (headerActiveMessage != null) {
                headerActiveMessage.text        = _localizationService.GetStringForKey(HEADER_ACTIVE_MESSAGE_LOC_KEY, headerActiveMessageArguments);
            }
        }

        private void UpdateFooterActiveMessage(string value) {
            footerActiveMessageArguments[0]     = value;
            if (footerActiveMessage != null) {
                footerActiveMessage.text        = _localizationService.GetStringForKey(FOOTER_ACTIVE_MESSAGE_LOC_KEY, footerActiveMessageArguments);
            }
        }
    }
}
