/*
 * Feeds a slider into a trade-off progress bar. On each slider update it passes value divided by
 * maxValue, so a slider at 30 of 100 sets progress to 0.3.
 */
using UnityEngine;

using BridaFen.Pulse.App.UI;

namespace BridaFen.Pulse.Presentation.Views.GuildWar
{
    using UI = UnityEngine.UI;
    public class GuildWarPointsBarViewTest : MonoBehaviour
    {
        [SerializeField] private UI.Slider sliderInput;
        [SerializeField] private TradeOffProgressBarController barView;

        public void OnSliderUdated()
        {
            barView.SetProgress(sliderInput.value / sliderInput.maxValue);
        }
    }
}
