/*
 * Writes guild war prize figures and status texts on each Initialize call. Current and next-tier
 * EP appear as plain numbers, and three localized lines are chosen by the finished and winner
 * flags.
 */
using BridaFen.Pulse.Domain.LocalizationModule.Services;


using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.GuildWar
{
    using UI = UnityEngine.UI;
    public class GuildWarPrizesView : MonoBehaviour
    {
        [Inject] private ILocalizationService _localizationService;

        [SerializeField] private UI.Text currentEpText;
        [SerializeField] private UI.Text nextTierEpText;

        [SerializeField] private UI.Text resultText;
        [SerializeField] private UI.Text finishedText;
        [SerializeField] private UI.Text finishedTimerText;

        public void Initialize(int battlesRemaining, long currentEp, long epForNextTier, bool winner, bool finished)
        {
            currentEpText.text = string.Empty + currentEp;
            nextTierEpText.text = string.Empty + epForNextTier;

            // The finished flag switches both the reward-type heading and the timer caption
            // between the ended and still-running keys.
            finishedText.text = _localizationService.GetStringForKey(finished ? "loc_guild_war_final_reward_type" : "loc_guild_war_current_reward_type");
            finishedTimerText.text = _localizationService.GetStringForKey(finished ? "loc_guild_war_has_ended" : "loc_guild_war_ends_in");

            // The winner flag picks the winner or loser text, whatever the finished flag is.
            resultText.text = _localizationService.GetStringForKey(winner ? "loc_guild_war_winner" : "loc_guild_war_loser");
        }
    }
}
