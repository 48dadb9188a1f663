/*
 * Renders the guild war header from an event and a war snapshot: guild names and icons, a points
 * bar, a countdown with its visual style, the EP bonus race and the final result. Refresh stores
 * both objects in fields and then runs each update step. Every step reads only those fields, so
 * all of them see the same snapshot. Each step copes with a null war or a null event by showing
 * neutral or hidden states. When a countdown started with a positive time finishes, a one-second
 * coroutine raises OnTimeOut for the owner to act on.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
    public class GuildWarHeaderController : MonoBehaviour
    {
        [SerializeField] private TradeOffProgressBarController pointsBarController;
        [SerializeField] private GuildWarTimerStateController timerStateController;
        [SerializeField] private TimerController warTimerController;
        [SerializeField] private GuildWarHeaderGuildController playerGuildController;
        [SerializeField] private GuildWarHeaderGuildController opponentGuildController;
        [SerializeField] private GuildWarHeaderBonusController bonusController;
        [SerializeField] private GuildWarHeaderResultStateController warResultStateController;

        /// <summary>
        /// Raised one second after a running countdown ends; only timers started with a positive
        /// time lead here.
        /// </summary>
        public System.Action OnTimeOut;

        /// <summary>
        /// Last values passed to Refresh; every update step reads these instead of taking
        /// parameters.
        /// </summary>
        private IGuildWar guildWar;
        private IEvent currentGuildWarEvent;

        /// <summary>
        /// Either argument may be null; each update step falls back to an empty or hidden state for
        /// the missing part.
        /// </summary>
        public void Refresh (IEvent guildWarEvent, IGuildWar guildWar)
        {
            this.guildWar = guildWar;
            this.currentGuildWarEvent = guildWarEvent;
            UpdateUI();
        }

        private void UpdateUI() 
        {
            UpdateGuildInfo();
            UpdatePointProgressBar();
            UpdateTimeLeft();
            UpdateBonusStatus();
            UpdateWarResults();
        }

        /// <summary>
        /// A null war clears both guild slots; otherwise each slot gets its guild, which may itself
        /// be null.
        /// </summary>
        private void UpdateGuildInfo()
        {
            if (guildWar != null)
            {
                playerGuildController.SetGuild(guildWar.GamerGuildWarGuild);
                opponentGuildController.SetGuild(guildWar.OpponentGuildWarGuild);
            }
            else
            {
                playerGuildController.SetGuild(null);
                opponentGuildController.SetGuild(null);
            }
        }

        /// <summary>
        /// A missing war or a missing guild counts as 0 points, so the bar always gets two values,
        /// e.g. 0 vs 340 when only the opponent is known.
        /// </summary>
        private void UpdatePointProgressBar()
        {
            int playerGuildPoints = 0;
            int opponentGuildPoints = 0;
            if (guildWar != null)
            {
                if (guildWar.GamerGuildWarGuild != null)
                {
                    playerGuildPoints = guildWar.GamerGuildWarGuild.Points;
                }
                if (guildWar.OpponentGuildWarGuild != null)
                {
                    opponentGuildPoints = guildWar.OpponentGuildWarGuild.Points;
                }
            }

            pointsBarController.SetValues(playerGuildPoints, opponentGuildPoints);
        }

        /// <summary>
        /// Picks the countdown and its style from the event state. A null event or EXPIRED hides
        /// the timer, while any state not listed leaves the timer as it was.
        /// </summary>
        private void UpdateTimeLeft()
        {
            if (currentGuildWarEvent != null)
            {
                switch (currentGuildWarEvent.EventState)
                {
                    case EventConstants.EventState.PRE_STARTED:
                        ActivateTimer(currentGuildWarEvent.PreStartRemainingTime, GuildWarConstants.GuildWarTimerStates.PRE_STARTED_STATE);
                        break;
                    case EventConstants.EventState.LIVE:
                        IEventGuildWarContents guildWarContent = currentGuildWarEvent.GuildWarContents;
                        // Switches to the caution style once the remaining time drops below the
                        // warning countdown. For example, a warning of 3600 with 1800 left gives
                        // STARTED_CAUTION, while 7200 left stays STARTED_NORMAL. Without war
                        // contents the style is always normal.
                        if (guildWarContent != null && guildWarContent.WarningCountdownTimer > currentGuildWarEvent.ActiveRemainingTime)
                        {
                            ActivateTimer(currentGuildWarEvent.ActiveRemainingTime, GuildWarConstants.GuildWarTimerStates.STARTED_CAUTION);
                        }
                        else
                        {
                            ActivateTimer(currentGuildWarEvent.ActiveRemainingTime, GuildWarConstants.GuildWarTimerStates.STARTED_NORMAL);
                        }
                        break;
                    case EventConstants.EventState.FINISHED:
                        // Starting at 0 shows the finished style without hooking OnTimerFinished,
                        // so a finished event raises no time-out.
                        ActivateTimer(0, GuildWarConstants.GuildWarTimerStates.FINISHED);
                        break;
                    case EventConstants.EventState.EXPIRED:
                        DeactivateTimer();
                        break;              
                    default:
                        break;
                }
            }
            else
            {
                DeactivateTimer();
            }
        }

        /// <summary>
        /// Unsubscribing first keeps at most one OnTimerFinished handler, however often Refresh
        /// runs.
        /// </summary>
        private void ActivateTimer(double time, GuildWarConstants.GuildWarTimerStates state)
        {
            warTimerController.TimerFinished -= OnTimerFinished;
            if (time > 0)
            {
                warTimerController.TimerFinished += OnTimerFinished;
            }
            
            warTimerController.StartTimer(time);
            timerStateController.EnterState(state, false);
        }

        private void DeactivateTimer()
        {
            // Unhooking here stops a hidden timer from still raising OnTimeOut.
            warTimerController.TimerFinished -= OnTimerFinished;
            timerStateController.EnterState(GuildWarConstants.GuildWarTimerStates.HIDDEN, false);
        }

        /// <summary>
        /// Chooses one bonus state by priority: claimed by the player guild, then claimed by the
        /// opponent, then ACTIVE only while the war is READY, otherwise INACTIVE. Threshold, bonus
        /// and both fill ratios stay 0 unless the event has guild war contents, but the state is
        /// still passed on.
        /// </summary>
        private void UpdateBonusStatus()
        {
            int threshold = 0;
            int thresholdBonus = 0;

            int playerGuildEP = 0;
            int opponentGuildEP = 0;
            float playerPercentage = 0;
            float opponentPercentage = 0;

            GuildWarConstants.GuildWarHeaderBonusStates state = GuildWarConstants.GuildWarHeaderBonusStates.INACTIVE;

            if (guildWar != null)
            {
                if (guildWar.IsBonusClaimedByGamerGuild)
                {
                    state = GuildWarConstants.GuildWarHeaderBonusStates.CLAIMED_BY_PLAYER_GUILD;
                }
                else if (guildWar.IsBonusClaimedByOpponentGuild)
                {
                    state = GuildWarConstants.GuildWarHeaderBonusStates.CLAIMED_BY_OPPONENT_GUILD;
                }
                else if (guildWar.GuildWarState == GuildWarConstants.GuildWarState.READY)
                {
                    state = GuildWarConstants.GuildWarHeaderBonusStates.ACTIVE;
                }
            }

            if (currentGuildWarEvent != null)
            {
                IEventGuildWarContents guildWarContent = currentGuildWarEvent.GuildWarContents;
                if (guildWarContent != null)
                {
                    threshold = guildWarContent.EpThreshold;
                    thresholdBonus = guildWarContent.EpThresholdBonus;
                    switch (state)
                    {
                        case GuildWarConstants.GuildWarHeaderBonusStates.INACTIVE:
                            break;
                        // ACTIVE is only set when guildWar is non-null, so it can be dereferenced
                        // in this case.
                        case GuildWarConstants.GuildWarHeaderBonusStates.ACTIVE:
                            if (threshold > 0)
                            {
                                if (guildWar.GamerGuildWarGuild != null)
                                {
                                    playerGuildEP = guildWar.GamerGuildWarGuild.Points;
                                    // Fill is points over threshold and is not clamped, e.g.
                                    // 250/1000 gives 0.25 and 1500/1000 gives 1.5. A threshold of
                                    // 0 leaves both at 0.
                                    playerPercentage = playerGuildEP / (float)threshold;
                                }
                                if (guildWar.OpponentGuildWarGuild != null)
                                {
                                    opponentGuildEP = guildWar.OpponentGuildWarGuild.Points;
                                    opponentPercentage = opponentGuildEP / (float)threshold;
                                }
                            }
                            break;
                        // The claiming guild shows a full bar and the other shows
                        // EPBonusLoserPoints over the threshold, e.g. 400/1000 gives 0.4.
                        case GuildWarConstants.GuildWarHeaderBonusStates.CLAIMED_BY_PLAYER_GUILD:
                            playerPercentage = 1;
                            opponentPercentage = ((float)guildWar.EPBonusLoserPoints) / ((float)threshold);
                            break;
                        case GuildWarConstants.GuildWarHeaderBonusStates.CLAIMED_BY_OPPONENT_GUILD:
                            playerPercentage = ((float)guildWar.EPBonusLoserPoints) / ((float)threshold);
                            opponentPercentage = 1;
                            break;
                        default:
                            break;
                    }
                }
               
            }

            bonusController.UpdateProgress(state, playerPercentage, opponentPercentage, threshold, thresholdBonus);
        }

        /// <summary>
        /// Shows a winner only after the event has ended, a war is present and GetWinner names
        /// GAMER or OPPONENT. Every other case, including any other winner value, falls through to
        /// NONE.
        /// </summary>
        private void UpdateWarResults()
        {
            if (currentGuildWarEvent != null && currentGuildWarEvent.IsEnded && this.guildWar != null)
            {
                GuildWarConstants.GuildIndex winner = guildWar.GetWinner;
                switch (winner)
                {
                    
                    case GuildWarConstants.GuildIndex.GAMER:
                        warResultStateController.EnterState(GuildWarConstants.GuildWarHeaderResultStates.PLAYER_GUILD_WINS, false);
                        return;
                    case GuildWarConstants.GuildIndex.OPPONENT:
                        warResultStateController.EnterState(GuildWarConstants.GuildWarHeaderResultStates.OPPONENT_GUILD_WINS, false);
                        return;
                    default:
                        break;
                }
            }
            warResultStateController.EnterState(GuildWarConstants.GuildWarHeaderResultStates.NONE, false);
        }

        /// <summary>
        /// The coroutine runs on this component, so deactivating or destroying its GameObject
        /// before the second passes drops the time-out.
        /// </summary>
        private void OnTimerFinished()
        {
            StartCoroutine(WaitAndExecuteTimeOutCallback());
        }

        private IEnumerator WaitAndExecuteTimeOutCallback()
        {
            yield return new WaitForSeconds(1.0f);
            if (OnTimeOut != null)
            {
                OnTimeOut();
            }
        }
    }
}
