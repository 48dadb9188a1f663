/*
 * Hint phase panel that fills its hint message and its button label with the given strings.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Popups.BattleResult
{
    /// <summary>
    /// 戦闘終了結果報酬画面のヒントフェーズのビュークラスです。
    /// </summary>
    public class BattleResultHintPhaseView : BattleResultBasePhaseView
    {
        [SerializeField]
        private Text hintButtonText;

        [SerializeField]
        private Text hintText;

        /// <summary>
        /// Both strings are written as given, so the caller supplies text already suitable for
        /// display.
        /// </summary>
        public void PreparePhase(string hintMessage, string hintButtonMessage)
        {
            hintButtonText.text = hintButtonMessage;
            hintText.text = hintMessage;
        }
    }
}
