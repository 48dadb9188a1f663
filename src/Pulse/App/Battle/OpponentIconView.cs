/*
 * Turns the live-opponent icon container and animator on for a live match and off otherwise;
 * UpdateView sets both, and either field left unassigned is skipped.
 */
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class OpponentIconView : MonoBehaviour
    {
        public GameObject opponentIconContainer;
        public Animator liveOpponentAnimation;

        public void UpdateView(bool liveMatch)
        {
            ShowLiveOpponentIcon(liveMatch);
            ShowLiveOpponentAnimation(liveMatch);
        }

        public void ShowLiveOpponentIcon(bool liveMatch)
        {
            if (opponentIconContainer != null)
                opponentIconContainer.SetActive(liveMatch);
        }

        /// <summary>
        /// Disabling the Animator stops it from updating rather than hiding anything.
        /// </summary>
        private void ShowLiveOpponentAnimation(bool liveMatch)
        {
            if (liveOpponentAnimation != null)
                liveOpponentAnimation.enabled = liveMatch;
        }
    }
}
