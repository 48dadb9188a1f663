/*
 * Persuade phase panel: preparing it hides both the popup's title and its finish-phase button.
 */
using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Popups.BattleResult
{
    /// <summary>
    /// 戦闘終了結果報酬画面のペルス―ードフェーズのビュークラスです。
    /// </summary>
    public class BattleResultPersuadePhaseView : BattleResultBasePhaseView
    {
        public void PreparePhase(BattleResultPopupView battleResultPopupView)
        {
            battleResultPopupView.SetTitleActive(false);
            battleResultPopupView.SetFinishPhaseButtonActive(false);
        }
    }
}
