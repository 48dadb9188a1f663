/*
 * Shows an opponent's name and PvP tier through a plain Text. A null or empty name clears the
 * text, and a null tier returns early, so the previous tier stays. Both parts skip when their
 * inspector reference is unassigned.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.Pvp;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.BattlePrep
{
    public class BattlePrepOpponentGuildTierView : BattlePrepBaseView
    {
        #region Inspector

        [SerializeField] private Text playerNameText;
        [SerializeField] private PvpTierView playerPVPTierView;

        #endregion

        #region public methods

        public void UpdateView(string playerName, IPvpTiers pvpTier)
        {
            LoadName(playerName);
            LoadIcon(pvpTier);
        }
        #endregion

        #region Private Methods

        private void LoadName(string name)
        {
            if (playerNameText != null)
            {
                if (string.IsNullOrEmpty(name))
                {
                    playerNameText.text = string.Empty;
                    return;
                }
                playerNameText.text = name;
            }
        }

        private void LoadIcon(IPvpTiers pvpTier)
        {
            if (playerPVPTierView != null)
            {
                if (pvpTier == null)
                {
                    return;
                }
                playerPVPTierView.SetTier(pvpTier);
            }
        }
        #endregion
    }
}
