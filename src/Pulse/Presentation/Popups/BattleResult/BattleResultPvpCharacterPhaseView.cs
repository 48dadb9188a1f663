/*
 * PvP character phase panel: it hides the live match marker and shows the player or opponent win
 * marker. It sets the result state to the outcome, then has the popup show the title and both
 * cards by id. Because both ids are forwarded, the popup updates its card views; if either id is
 * -1, the popup hides them.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Presentation.Views.Pvp;
using DG.Tweening;
using UnityEngine;
using BridaFen.Pulse.App.Controllers.Common;

namespace BridaFen.Pulse.Presentation.Popups.BattleResult
{
    /// <summary>
    /// PvP戦闘終了結果報酬画面のキャラクターフェーズのビュークラスです。
    /// </summary>
    public class BattleResultPvpCharacterPhaseView : BattleResultBasePhaseView
    {
        [SerializeField]
        private GameObject liveMatchObject;

        [SerializeField]
        private GameObject playerWinObject;

        [SerializeField]
        private GameObject opponentWinObject;

        [SerializeField]
        private OnOffState result;

        /// <summary>
        /// playerWinObject and opponentWinObject are set to opposite values, so exactly one of them
        /// is visible, and result.On follows the same win flag.
        /// </summary>
        public void PreparePhase(long playerCardId, long opponentCardId, bool win, BattleResultPopupView resultView)
        {
            liveMatchObject.SetActive(false);
            playerWinObject.SetActive(win);
            opponentWinObject.SetActive(!win);
            result.On = win;

            resultView.SetTitle(win, playerCardId, opponentCardId);
        }
    }
}
