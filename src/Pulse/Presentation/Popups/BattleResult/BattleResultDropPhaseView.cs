/*
 * Loot drop phase panel: it exposes the anchor for the drop animation and, when prepared, hides
 * the popup's finish-phase button.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Popups.BattleResult
{
    /// <summary>
    /// 戦闘終了結果報酬画面のドロップフェーズのビュークラスです。
    /// </summary>
    public class BattleResultDropPhaseView : BattleResultBasePhaseView
    {
        [SerializeField]
        private RectTransform lootDropAnimationAnchor;
        public RectTransform LootDropAnimationAnchor => lootDropAnimationAnchor;

        public void PreparePhase(BattleResultPopupView battleResultPopupView)
        {
            battleResultPopupView.SetFinishPhaseButtonActive(false);
        }
    }
}
