/*
 * Shows the two sides of a finished PvP battle: the opponent's guild, leader and tier against the
 * player's deck power and leader. PreparePvpPhase first fills the opponent widgets from the enemy
 * channel of the current PvP session. It then uses that channel to decide whether the guild title
 * shows and fills in the player's deck power. Finally it passes both leader ids and the win flag
 * to the view.
 */
using BridaFen.Pulse.App.BattlePrep;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Presentation.Popups.BattleResult;

using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers {
    public class BattleResultPvpCharacterPhaseController : BattleResultBasePhaseController<BattleResultPvpCharacterPhaseView> {
        [SerializeField]
        private GameObject tittleContainer;

        [SerializeField]
        private BattlePrepOpponentGuildController battlePrepOpponentGuildController;

        [SerializeField]
        private BattlePrepPlayerGuildTierController battlePrepPlayerTierController;

        [SerializeField]
        private BattlePrepOpponentGuildTierController battlePrepOpponentTierController;

        [SerializeField]
        private BattlePrepOpponentLeaderCardController battlePrepOpponentLeaderController;

        protected override void PreparePvpPhase() {
            base.PreparePvpPhase();
            IPvpChannel enemyChannel = SetOpponent();
            // A bot opponent has no player guild, so the title container is hidden for bots.
            bool hasPlayerGuild = !enemyChannel.IsBot;
            SetTitleActive(hasPlayerGuild);
            SetPlayer();
            long playerLeaderId = battleResultPopupController.DeckService.CurrentDeck.GetLeaderId();
            battleResultPhaseView.PreparePhase(playerLeaderId, enemyChannel.Stats.LeaderId, battleResultPopupController.Win, battleResultPopupController.PopupView);
        }

        /// <summary>
        /// The enemy channel is looked up by the current gamer's id. It is returned so the caller
        /// can reuse it for the bot check and the leader id.
        /// </summary>
        private IPvpChannel SetOpponent() {
            long playerId = battleResultPopupController.GamerService.GetCurrentGamer().Id;
            IPvpSession pvpSession = battleResultPopupController.PvpService.GetCurrentPvpSession();
            IPvpChannel enemyChannel = pvpSession.GetEnemyChannel(playerId);
            battlePrepOpponentGuildController.Initialize(enemyChannel);
            battlePrepOpponentLeaderController.Initialize(enemyChannel);
            battlePrepOpponentTierController.Initialize(enemyChannel);
            // Deck power is optional: without a deck power state on the popup controller, the tier
            // widget is left without it. SetPlayer follows the same rule.
            if (battleResultPopupController.BattleDeckPowerState != null) {
                int opponentTeamPower = battleResultPopupController.BattleDeckPowerState.EnemyDeckPower;
                battlePrepOpponentTierController.ShowDeckPower(opponentTeamPower);
            }
            return enemyChannel;
        }

        private void SetPlayer() {
            if (battleResultPopupController.BattleDeckPowerState != null) {
                int playerTeamPower = battleResultPopupController.BattleDeckPowerState.PlayerDeckPower;
                battlePrepPlayerTierController.ShowDeckPower(playerTeamPower);
            }
        }

        private void SetTitleActive(bool active) {
            // The title container may be unassigned, in which case nothing changes.
            if (tittleContainer != null) {
                tittleContainer.SetActive(active);
            }
        }
    }
}
