/*
 * Shell of the battle result popup, which the phase panels call. It switches the win or defeat
 * title, shows or hides the finish-phase button, and updates or hides the two card views while
 * playing the result sound and, on a win, the victory theme. BattleResultRequestData carries the
 * input for either a PvE result (stage events) or a PvP result (end result and optional deck
 * power).
 */
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Presentation.BattlePrep;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Popups.BattleResult
{
    #region Overview

    /// <summary>
    /// 戦闘リザルトポップアップのViewです。
    /// </summary>

    #endregion

    public class BattleResultPopupView : MonoBehaviour
    {
        /// <summary>
        /// Container for the whole title; it is toggled separately from the win and defeat variants
        /// inside it.
        /// </summary>
        [SerializeField]
        GameObject tittleContainer;

        [SerializeField]
        GameObject winTittleContainer;

        [SerializeField]
        GameObject failTittleContainer;

        [SerializeField]
        Button finishPhaseButton;

        [SerializeField]
        private BattlePrepCardView playerCardView;

        [SerializeField]
        private BattlePrepCardView opponentCardView;

        public void SetTitleActive(bool active)
        {
            tittleContainer.SetActive(active);
        }

        /// <summary>
        /// The card views are updated only when both ids differ from -1; if either id is omitted,
        /// both views are hidden. The player view is given !win and the opponent view win. Each
        /// call plays the result sound.
        /// </summary>
        public void SetTitle(bool win, long playerCardId = -1, long opponentCardId = -1)
        {
            winTittleContainer.SetActive(win);
            failTittleContainer.SetActive(!win);

            if (playerCardId != -1 && opponentCardId != -1)
            {
                playerCardView.UpdateView(playerCardId, !win);
                opponentCardView.UpdateView(opponentCardId, win);
            }
            else
            {
                playerCardView.gameObject.SetActive(false);
                opponentCardView.gameObject.SetActive(false);
            }

            PlayResultSound(win);
            PlayResultMusic(win);
        }

        public void SetFinishPhaseButtonActive(bool active)
        {
            finishPhaseButton.gameObject.SetActive(active);
        }

        private void PlayResultSound(bool didPlayerWin)
        {
            if (didPlayerWin)
            {
                AudioTrigger.Battle_victory.PlaySfx();
            }
            else
            {
                AudioTrigger.Battle_defeat.PlaySfx();
            }
        }

        /// <summary>
        /// Only a win starts music; a defeat leaves the current music unchanged here.
        /// </summary>
        private void PlayResultMusic(bool didPlayerWin)
        {
            if (didPlayerWin)
            {
                AudioTrigger.Battle_victory_theme.PlayMusic();
            }
        }
    }

    /// <summary>
    /// Request object holding the parameters for the popup.
    /// </summary>
    public class BattleResultRequestData
    {
        #region Overview

        /// <summary>
        /// 戦闘終了結果ポップアップ表示のためのデータを表します。
        /// </summary>

        #endregion

        public Parameters parameters;

        public BattleResultRequestData(Parameters parameters)
        {
            this.parameters = parameters;
        }

        /// <summary>
        /// The constructor chosen sets IsPvp. The PvE constructor fills only StageEvents, and the
        /// PvP one fills PvpEndResult and, optionally, BattleDeckPowerState. The properties the
        /// chosen constructor does not set stay null.
        /// </summary>
        public class Parameters
        {
            public Parameters(Domain.StageModule.IStageEvent[] events)
            {
                StageEvents = events;
                IsPvp = false;
            }

            public Parameters(Domain.PvpModule.IPvpEndResult pvpEndResult, Domain.BattleModule.DeckPowerState deckPowerState = null)
            {
                PvpEndResult = pvpEndResult;
                BattleDeckPowerState = deckPowerState;
                IsPvp = true;
            }

            public Domain.StageModule.IStageEvent[] StageEvents { get; private set; }

            public Domain.PvpModule.IPvpEndResult PvpEndResult { get; private set; }

            public bool IsPvp { get; private set; }

            public Domain.BattleModule.DeckPowerState BattleDeckPowerState { get; private set; }
        }
    }
}
