/*
 * Fills a battle-prep panel with a player name and PvP tier. A null or empty name clears the text.
 * A null tier returns early, so the tier view keeps whatever it showed before. Missing inspector
 * references skip their part.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.Pvp;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.BattlePrep
{
    public class BattlePrepGuildTierView : BattlePrepBaseView
    {
        #region Inspector

        [SerializeField] private ExtendedTextController playerNameText;    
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
                    playerNameText.Value = string.Empty;
                    return;
                }
                playerNameText.Value = name;
            }
        }

        private void LoadIcon(IPvpTiers pvpTier)
        {
            if(playerPVPTierView != null)
            {
                if(pvpTier == null)
                {
                    return;
                }
                playerPVPTierView.SetTier(pvpTier);
            }
        }

        #endregion
    }
}
