/*
 * Character phase panel for the PvE result: it seats the result card in its destination slot
 * without animation and has the popup show the win or defeat title.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Popups.BattleResult
{
    /// <summary>
    /// 戦闘終了結果報酬画面のキャラクターフェーズのビュークラスです。
    /// </summary>
    public class BattleResultCharacterPhaseView : BattleResultBasePhaseView
    {
        [SerializeField]
        private RectTransform cardDestination;

        public void PreparePhase(Transform card, bool win, BattleResultPopupView resultView)
        {
            SetCardValues(card, cardDestination);

            resultView.SetTitle(win);
        }
    }
}
