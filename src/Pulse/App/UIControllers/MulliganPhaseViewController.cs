/*
 * Drives the mulligan-phase panel that compares player and enemy speed. UpdateValues or
 * UpdatePlayerValues decide which side is ahead and count each speed label toward its new value in
 * a coroutine. When the leader changes, they also tween colour and scale between the winning and
 * losing looks. UpdateWinningTeamMessage then shows the localized win or lose line for the leader
 * and pulses it. Running DOTween sequences are stored per target hash so that a new animation
 * completes the previous one instead of overlapping it, and the counting coroutines are stopped
 * before each update.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Zenject;

namespace BridaFen.Pulse.App.UIControllers
{
    public class MulliganPhaseViewController : MonoBehaviour
    {
        #region Serialized Fields
        [SerializeField] private BattleProgressController battleProgressController = null;
        /// <summary>
        /// Index 0 is the player's team and index 1 the enemy's, as UpdateValues and
        /// UpdatePlayerValues use them, so the array needs at least two entries.
        /// </summary>
        [SerializeField] private TeamComponents[] teamComponents;
        [SerializeField] private GameObject initialMessageContainer = null;
        [SerializeField] private Text mainMessage = null;
        [SerializeField] private Text playerFirstMessage = null;
        [SerializeField] private Text enemyFirstMessage = null;
        [SerializeField] private CanvasGroup canvasGroup = null;

        [SerializeField] private Color winningColor;
        [SerializeField] private Color losingColor;

        [Range(0.1f, 2f)]
        [SerializeField] private float scaleUpFactor = 1.25f;
        /// <summary>
        /// The winning and losing scales are swapped as start and end values: the new winner grows
        /// from losingScale to winningScale, and the new loser shrinks the other way.
        /// </summary>
        [SerializeField] private float winningScale;
        [SerializeField] private float losingScale;

        #endregion

        #region Instance Injection

        [Inject] private ILocalizationService _localizationService;

        #endregion

        #region Variables

        /// <summary>
        /// Filled in Start; UpdateComponent compares a label's text with it so that an unknown
        /// speed counts from 0.
        /// </summary>
        private string unknownSpeedText = string.Empty;
        private Coroutine winningTeamCoroutine = null;
        private Coroutine losingTeamCoroutine = null;

        private IEnumerator mainMessageAnimationCoroutine = default;
        /// <summary>
        /// wasPlayerWinning and isPlayerWinning hold the leader before and after the latest
        /// UpdateValues, and isWinnerDefined is false until the first UpdateValues and again after
        /// UpdatePlayerValues.
        /// </summary>
        private bool wasPlayerWinning = default;
        private bool isPlayerWinning = default;
        private bool isWinnerDefined = default;

        private float initialScale = default;

        // Sequence to animate teams
        Dictionary<int, Sequence> runningSequences = new Dictionary<int, Sequence>();

        #endregion

        #region Properties

        /// <summary>
        /// True when the leader differs between the two latest UpdateValues calls; it gates the
        /// colour and scale tweens and the unforced message update, and stays set until the next
        /// UpdateValues.
        /// </summary>
        private bool HasStateChangedSinceLastUpdate
        {
            get { return this.wasPlayerWinning != this.isPlayerWinning; }
        }

        #endregion

        #region Unity Methods

        /// <summary>
        /// Starts fully transparent until SetPopupStateState fades the panel in.
        /// </summary>
        private void Awake()
        {
            this.canvasGroup.alpha = 0f;
        }

        private void Start()
        {
            this.unknownSpeedText = _localizationService.GetStringForKey("loc_unknown_speed");

            this.initialMessageContainer.SetActive(true);
            this.HideWinningTeamMessage();
            this.Inject();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// When state is true, the object is activated, alpha is set to 0 and then faded to 1; when
        /// false, alpha fades from its current value to 0. Either way the object's active state
        /// becomes state when the fade completes, so hiding deactivates the object only after the
        /// fade.
        /// </summary>
        public void SetPopupStateState(bool state)
        {
            float initialAlpha = state == false ? 1f : 0f;
            float finalAlpha = state == false ? 0f : 1f;
            if(state == true)
            {
                gameObject.SetActive(state);
                this.SetCurrentCanvasGroupAlpha(initialAlpha);
            }
            var sequence = DOTween.Sequence();
            sequence.Append(DOTween.To(x => this.SetCurrentCanvasGroupAlpha(x), this.canvasGroup.alpha, finalAlpha, BattleAnimationTimes.Instance.Mulligan_PopupFadeTime));
            sequence.OnComplete(() => gameObject.SetActive(state));
            sequence.Play();
        }

        private void SetCurrentCanvasGroupAlpha(float alpha)
        {
            this.canvasGroup.alpha = alpha;
        }

        /// <summary>
        /// Ties count as a player lead. On the first call, or the first after UpdatePlayerValues,
        /// wasPlayerWinning is seeded with playerSpeed &lt; enemySpeed, which is always the
        /// opposite of isPlayerWinning, so that call always counts as a change. For example, 5 vs 5
        /// first gives was false and is true, so the tweens run; a later 4 vs 6 gives was true and
        /// is false, so they run again.
        /// </summary>
        public void UpdateValues(int playerSpeed, int enemySpeed)
        {
            this.FinishWiningAndLosingCoroutines();
            this.wasPlayerWinning = this.isWinnerDefined ? this.isPlayerWinning : playerSpeed < enemySpeed;
            this.isPlayerWinning = playerSpeed >= enemySpeed;
            this.isWinnerDefined = true;
            if (this.isPlayerWinning == true)
            {
                this.UpdateWinningTeam(playerSpeed, this.teamComponents[0]);
                this.UpdateLosingTeam(enemySpeed, this.teamComponents[1]);
            }
            else
            {
                this.UpdateWinningTeam(enemySpeed, this.teamComponents[1]);
                this.UpdateLosingTeam(playerSpeed, this.teamComponents[0]);
            }
        }

        /// <summary>
        /// Used while the enemy's speed is hidden: the player is shown in the losing style and the
        /// enemy label shows the unknown text. Clearing isWinnerDefined blocks unforced message
        /// updates and makes the next UpdateValues count as a change.
        /// </summary>
        public void UpdatePlayerValues(int playerSpeed)
        {
            this.FinishWiningAndLosingCoroutines();
            this.UpdateLosingTeam(playerSpeed, this.teamComponents[0]);
            this.UpdateUnkownTeam(this.teamComponents[1]);
            this.isWinnerDefined = false;
        }

        public void HideWinningTeamMessage()
        {
            this.enemyFirstMessage.text = string.Empty;
            this.playerFirstMessage.text = string.Empty;
        }

        public void SetBattleProgressControllerState(bool state)
        {
            if (this.battleProgressController != null)
            {
                this.battleProgressController.gameObject.SetActive(state);
            }
        }

        public void UpdateBattleProgress()
        {
            if (this.battleProgressController != null)
            {
                this.battleProgressController.UpdateProgress();
            }
        }

        /// <summary>
        /// Unless forced, this acts only once a winner is defined and the leader changed at the
        /// last UpdateValues; since that flag stays set, calling again before the next update
        /// re-animates the same message.
        /// </summary>
        public void UpdateWinningTeamMessage(bool forceUpdate = false)
        {
            if (forceUpdate == false)
            {
                if (this.isWinnerDefined == false || this.HasStateChangedSinceLastUpdate == false)
                {
                    return;
                }
            }

            if (this.isPlayerWinning == true)
            {
                this.enemyFirstMessage.text = string.Empty;
                this.playerFirstMessage.text = _localizationService.GetStringForKey(BattleConstants.MULLIGAN_WIN_LOC_KEY);

                this.AnimateMainMessageCoroutine(this.playerFirstMessage);
            }
            else
            {
                this.enemyFirstMessage.text = _localizationService.GetStringForKey(BattleConstants.MULLIGAN_LOSE_LOC_KEY);
                this.playerFirstMessage.text = string.Empty;
                this.AnimateMainMessageCoroutine(this.enemyFirstMessage);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Stopping the count leaves the label on whatever number it reached, and the next
        /// UpdateComponent parses that number as its new start.
        /// </summary>
        private void FinishWiningAndLosingCoroutines()
        {
            if (this.winningTeamCoroutine != null)
            {
                this.StopCoroutine(this.winningTeamCoroutine);
                this.winningTeamCoroutine = null;
            }

            if (this.losingTeamCoroutine != null)
            {
                this.StopCoroutine(this.losingTeamCoroutine);
                this.losingTeamCoroutine = null;
            }
        }

        /// <summary>
        /// Completes any running sequence for this team first, so its colour and scale jump to
        /// their end values before the new ones start. The count coroutine starts only while this
        /// component is active and enabled; otherwise the label keeps its old number. Colour and
        /// scale tween only when the leader changed, and the container is snapped to initialScale
        /// first so the tween always starts from the opposite size.
        /// </summary>
        private void UpdateTeamInternal(int value, TeamComponents teamComponents, Color textColor, float initialScale, float finalScale, ref Coroutine coroutine)
        {
            int hashId = teamComponents.GetHashCode();
            Sequence sequence = null;
            if (this.runningSequences.TryGetValue(hashId, out sequence))
            {
                sequence.Complete();
                this.runningSequences[hashId] = null;
            }

            if (this.isActiveAndEnabled == true)
            {
                coroutine = StartCoroutine(this.UpdateComponent(teamComponents.speedText, value, BattleAnimationTimes.Instance.Mulligan_SpeedChange_AnimationDuration));
            }
            if (this.HasStateChangedSinceLastUpdate == true)
            {
                sequence = DOTween.Sequence();

                this.runningSequences[hashId] = sequence;

                teamComponents.container.localScale = Vector3.one * initialScale;

                sequence.Insert(0, DOTween.To(() => teamComponents.speedText.color,
                    x => teamComponents.speedText.color = x,
                    textColor,
                    BattleAnimationTimes.Instance.Mulligan_SpeedChange_AnimationDuration));
                sequence.Insert(0, DOTween.To(() => teamComponents.speedIcon.color,
                   x => teamComponents.speedIcon.color = x,
                   textColor,
                   BattleAnimationTimes.Instance.Mulligan_SpeedChange_AnimationDuration));
                sequence.Insert(0, teamComponents.container.DOScale(finalScale, BattleAnimationTimes.Instance.Mulligan_SpeedChange_AnimationDuration));

                sequence.Play();
            }
        }

        private void UpdateWinningTeam(int value, TeamComponents teamComponents)
        {
            this.UpdateTeamInternal(value, teamComponents, this.winningColor, this.losingScale, this.winningScale, ref this.winningTeamCoroutine);
        }

        private void UpdateLosingTeam(int value, TeamComponents teamComponents)
        {
            this.UpdateTeamInternal(value, teamComponents, this.losingColor, this.winningScale, this.losingScale, ref this.losingTeamCoroutine);
        }

        /// <summary>
        /// Applies the unknown look at once, with no tweens or counting.
        /// </summary>
        private void UpdateUnkownTeam(TeamComponents teamComponents)
        {
            teamComponents.speedText.text = this.unknownSpeedText;
            teamComponents.speedText.color = this.losingColor;
            teamComponents.speedIcon.color = this.losingColor;
            teamComponents.container.localScale = new Vector3(this.losingScale, this.losingScale, this.losingScale);
        }

        /// <summary>
        /// The label's text must be an integer or the unknown text. Each frame adds (final −
        /// initial) / (time × 60), so at 60 fps the count takes about time seconds. For example, 10
        /// to 40 with time 0.5 gives a step of 1, showing 11 through 39 and then exactly 40; 40 to
        /// 10 shows 39 down to 11 and then 10.
        /// </summary>
        private IEnumerator UpdateComponent(Text text, int finalValue, float time)
        {
            if (text.text == this.unknownSpeedText)
            {
                text.text = "0";
            }

            int initialValue = int.Parse(text.text);

            if (initialValue == finalValue) yield break;
            float phase = (finalValue - initialValue) / (time * 60);
            if (finalValue > initialValue)
            {
                float currentValue = initialValue + phase;
                while (currentValue < finalValue)
                {
                    text.text = Mathf.FloorToInt(currentValue).ToString();
                    yield return 0;
                    currentValue += phase;
                }
            }
            else
            {
                float currentValue = initialValue + phase;
                while (currentValue > finalValue)
                {
                    text.text = Mathf.FloorToInt(currentValue).ToString();
                    yield return 0;
                    currentValue += phase;
                }
            }

            text.text = finalValue.ToString();
        }

        public void UpdateMainMessage(string message)
        {
            this.mainMessage.text = message.ToString();
        }

        public void AnimateMainMessage()
        {
            if (this.mainMessageAnimationCoroutine == null)
            {
                this.AnimateMainMessageCoroutine(this.mainMessage);
            }
        }

        /// <summary>
        /// Keyed by the label's GameObject hash so each label has at most one pulse running. The
        /// colour and scale are captured before the alpha is zeroed, so the second half restores
        /// the original alpha too. Over the first interval the label scales up by scaleUpFactor
        /// while tinting to winningColor; over the second it returns. For example, scale 1 with
        /// factor 1.25 goes to 1.25 and back to 1.
        /// </summary>
        private void AnimateMainMessageCoroutine(Text message)
        {
            int hashId = message.gameObject.GetHashCode();
            Sequence sequence = null;
            if (this.runningSequences.TryGetValue(hashId, out sequence))
            {
                sequence.Complete();
                this.runningSequences[hashId] = null;
            }

            sequence = DOTween.Sequence();

            this.runningSequences[hashId] = sequence;

            float timeForOneTransition = BattleAnimationTimes.Instance.Mulligan_MainMessage_AnimationDuration;
            Color initialColor = message.color;
            float initialScale = message.transform.localScale.x;

            message.SetAlpha(0f);

            sequence.Insert(0, message.transform.DOScale(initialScale * this.scaleUpFactor, timeForOneTransition));
            sequence.Insert(0, message.DOColor(this.winningColor, timeForOneTransition));

            sequence.Insert(timeForOneTransition, message.transform.DOScale(initialScale, timeForOneTransition));
            sequence.Insert(timeForOneTransition, message.DOColor(initialColor, timeForOneTransition));
        }

        /// <summary>
        /// Returns at once if the controller is not a MulliganResultController. Otherwise it sets
        /// the localized win or lose text and starts the animation on the caller, so the animation
        /// runs on the caller's coroutine and this enumerator ends without waiting for it.
        /// </summary>
        public IEnumerator PlayMulliganResultEffect(BaseUIAnimationController uiController, MonoBehaviour caller)
        {
            MulliganResultController mulliganResultController = uiController as MulliganResultController;

            if (mulliganResultController == null)
            {
                yield break;
            }

            string resultKey = this.isPlayerWinning ? BattleConstants.MULLIGAN_WIN_LOC_KEY : BattleConstants.MULLIGAN_LOSE_LOC_KEY;
            string mulliganResultText = _localizationService.GetStringForKey(resultKey);

            mulliganResultController.SetText(mulliganResultText);
            caller.StartCoroutine(mulliganResultController.PlayAnimation());
        }

        #endregion

        #region Nested Types
        /// <summary>
        /// One team's widgets: the container that is scaled, and the speed label and icon that are
        /// tinted.
        /// </summary>
        [System.Serializable]
        public class TeamComponents
        {
            [SerializeField] public Transform container = null;
            [SerializeField] public Text speedText = null;
            [SerializeField] public Image speedIcon = null;
        }
        #endregion
    }
}
