/*
 * Fills the opponent bar from a name and a live-match flag by forwarding them to the icon and
 * label views, either of which may be unassigned, and controls the bar's visibility through
 * container.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class OpponentInformationController : MonoBehaviour
    {
        public GameObject container;

        public OpponentIconView opponentView;
        public OpponentLabelView opponentLabelView;

        /// <summary>
        /// Reads and writes the container's own active flag, not whether it is active in the
        /// hierarchy.
        /// </summary>
        public bool OpponentInformationBarEnabled
        {
            get { return container.activeSelf; }

            set { container.SetActive(value);  }
        }

        public void Initialize(string opponentName, bool liveMatch)
        {
            InitializeOpponentView(liveMatch);
            InitializeOpponentLabelView(opponentName, liveMatch);
        }

        private void InitializeOpponentView(bool liveMatch)
        {
            if (opponentView != null)
            {
                opponentView.UpdateView(liveMatch);
            }
        }

        private void InitializeOpponentLabelView(string opponentName, bool liveMatch)
        {
            if (opponentLabelView != null)
            {
                opponentLabelView.UpdateView(opponentName, liveMatch);
            }
        }

        public void ShowOpponentIsThinking(bool show)
        {
            // Requests are dropped while the container is inactive.
            if (opponentLabelView != null && container.activeSelf)
            {
                opponentLabelView.ShowOpponentIsThinking(show);
            }
        }
    }
}
