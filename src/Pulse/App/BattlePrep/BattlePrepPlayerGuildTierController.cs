/*
 * Shows the local player's nickname and PvP tier, plus an optional deck power readout. In the
 * Zenject PostInject hook it hides both views and checks whether the current gamer has a current
 * PvP season. If so, it converts that season's points into a tier through the PvP service, then
 * fills and shows the tier view. Deck power appears only through ShowDeckPower.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.BattlePrep;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.BattlePrep
{
    public class BattlePrepPlayerGuildTierController : MonoBehaviour
    {
        #region Injections
        [Inject] private IPvpService _pvpService;
        [Inject] private IGamerService _gamerService;
        [SerializeField] private BattlePrepDeckPowerView deckPowerView;
        [SerializeField] private BattlePrepGuildTierView battlePrepGuildTierView;
        #endregion

        private bool forceDisable;

        public void Enable(bool value)
        {
            forceDisable = !value;

            if (battlePrepGuildTierView != null)
            {
                battlePrepGuildTierView.Enable(value);
            }
        }

        /// <summary>
        /// Not gated by forceDisable. It shows the deck power view whenever that view is assigned.
        /// </summary>
        public void ShowDeckPower(int value)
        {
            if (deckPowerView != null)
            {
                deckPowerView.Enable(true);
                deckPowerView.UpdateView(value);
            }
        }

        [PostInject]
        private void Initialize()
        {
            // Both views must be assigned, or the hook returns before hiding anything.
            if (battlePrepGuildTierView == null || deckPowerView == null)
            {
                return;
            }

            DisableViews();

            if (forceDisable)
            {
                return;
            }

            IGamer gamer = _gamerService.GetCurrentGamer();
            // With no gamer or no current PvP season, the tier view stays hidden rather than
            // showing a nickname without a tier.
            if (gamer != null && gamer.CurrentPvp != null)
            {
                var nickname = gamer.Nickname;
                IPvpTiers playerTier = null;
                if (gamer.CurrentPvp != null)
                {
                    IGamerPvpSeason gamerSeason = gamer.CurrentPvp;
                    // The season's accumulated points pick the tier. That tier is passed to the
                    // view together with the gamer's nickname.
                    playerTier = _pvpService.GetTierForPoints(gamerSeason.Point);
                }
                battlePrepGuildTierView.UpdateView(nickname, playerTier);
                battlePrepGuildTierView.Enable(true);
            }
        }

        #region Auxiliary methods
        private void DisableViews()
        {
            battlePrepGuildTierView.Enable(false);
            deckPowerView.Enable(false);
        }
        #endregion
    }
}
