/*
 * Drives one node of the mastery hub. Initialize takes the node's texts, state, icon source,
 * timing and two callbacks, then shows the matching state object and loads an icon. For an
 * in-progress node it also starts the countdown and binds the progress slider. After that, the
 * timer's tick updates the slider and its finish event runs the stored countdown callback, while
 * OnNodeClicked runs the stored click callback.
 */
using System;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.ResearchModule.Constants;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.Mastery
{
    public class MasteryHubNodeView : MonoBehaviour
    {
        [SerializeField] private Text[] nameTexts = null;
        [SerializeField] private Text[] masteryValues = null;
        [SerializeField] private GameObject[] states = null;
        [SerializeField] private SpriteProxy icon = null;
        [SerializeField] private TimerController timer = null;
        [SerializeField] private Slider timerBarComponent = null;
        [SerializeField] private CharacterConstants.CharacterAssetType imageType;
        /// <summary>
        /// Full countdown length kept from Initialize so that each tick can turn the timer's value
        /// into filled progress.
        /// </summary>
        [SerializeField] private double duration = 0;

        /// <summary>
        /// Both events start as an empty delegate, but Initialize replaces them with the passed
        /// actions, which may be null, so the invokers check for null first.
        /// </summary>
        private event Action onNodeClicked = delegate () { };
        private event Action onTimerCountdownFinished = delegate () { };

        public void Initialize(
            string name,
            int currentValue,
            int maxValue,
            string iconName,
            long charId,
            MasteryNodeState nodeState,
            double timeLeft,
            double duration,
            Action onNodeClicked,
            Action onTimerCountdownFinished)
        {
            this.onNodeClicked = onNodeClicked;
            this.onTimerCountdownFinished = onTimerCountdownFinished;
            this.duration = duration;

            SetNameText(name);
            SetMasteryValue(currentValue, maxValue);

            for (var i = 0; i < states.Length; i++)
            {
                // Each state object is active only when its index equals the state's numeric
                // value; Empty has no object of its own and reuses the Locked one.
                var index = (int)nodeState;

                if (nodeState == MasteryNodeState.Empty)
                {
                    index = (int)MasteryNodeState.Locked;
                }

                var stateObject = states[i];
                stateObject.SetActive(i == index);
            }

            if (icon != null)
            {
                // A nonzero character id wins and shows that character's high-resolution art of
                // the serialized imageType. Otherwise a non-Empty node loads the mastery icon by
                // name, and an Empty node keeps whatever sprite it already had.
                if (charId != 0)
                {
                    icon.ChangeAsset(AssetPath.GetCharacterAssetBundleName(charId, CharacterConstants.CardResolution.High_Res),
                        "high_res_ab",
                        AssetPath.GetCharacterAssetName(imageType));
                }
                else if (nodeState != MasteryNodeState.Empty)
                {
                    icon.ChangeAsset(AssetPath.GetMasteryHubAssetBundleName(), AssetPath.GetMasteryIconAssetPath(iconName), iconName);
                }
            }

            // Only an in-progress node with a timer assigned starts a countdown and subscribes to
            // its finish and tick events.
            if (timer != null && nodeState == MasteryNodeState.InProgress)
            {
                timer.StartTimer(timeLeft);
                timer.TimerFinished += OnTimerCountDownFinished;
                timer.TimerTickEvent += UpdateSliderValue;
                timer.EnableActiveDisplay = true;

                // The slider is set up only when the passed duration differs from
                // Const.INVALID_TIME_LEFT; otherwise the bar keeps its previous range and value.
                if (timerBarComponent != null && duration != Const.INVALID_TIME_LEFT)
                {
                    timerBarComponent.maxValue = (float)duration;
                    timerBarComponent.minValue = 0;
                    timerBarComponent.value = (float)timeLeft;
                }
            }
        }

        public void UpdateSliderValue(double value)
        {
            if (timerBarComponent != null)
            {
                // Fills the bar with the time already spent: with a duration of 60 and a tick
                // value of 45, the slider reads 15.
                timerBarComponent.value = (float)(duration - value);
            }
        }

        public void SetNameText(string text)
        {
            foreach (var nameText in nameTexts)
            {
                nameText.text = text;
            }
        }

        public void SetMasteryValue(int currentValue, int maxValue)
        {
            foreach (var masteryValue in masteryValues)
            {
                // Writes the same text in the form current / max, for example 3 / 10, into every
                // assigned label.
                masteryValue.text = currentValue + " / " + maxValue;
            }
        }

        public void OnNodeClicked()
        {
            if (onNodeClicked != null)
            {
                onNodeClicked.Invoke();
            }
        }

        public void OnTimerCountDownFinished()
        {
            if (onTimerCountdownFinished != null)
            {
                onTimerCountdownFinished.Invoke();
            }

            // Detaches itself after running, so this node does not react to later finishes of the
            // same timer.
            timer.TimerFinished -= OnTimerCountDownFinished;
        }
    }
}
