/*
 * Drives the detail panel beside a mastery tree, which switches between three layouts: a selected
 * branch through SetSelectedNode, a running research through SetInProgressNode, and no selection
 * through UnsetNode. The first two share SetNode, which fills the icon, header and descriptions,
 * tints the header, greys out locked icons and shows either the research button or the timer and
 * cancel containers. For a running research, SetTimer starts the countdown and the tick handler
 * attached in Start moves the progress slider. Texts come from localization keys set in the
 * Inspector, with built-in fallbacks when a key is empty.
 */
using System;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.Pulse.Domain.ResearchModule.Constants;

namespace BridaFen.Pulse.Presentation.Views.Mastery
{
    public class MasteryTreeWidgetView : MonoBehaviour
    {
        [SerializeField] private SpriteProxy spriteProxy = null;
        [SerializeField] private Text header = null;
        [SerializeField] private Text[] descriptions = null;
        [SerializeField] private Text buttonText = null;
        [SerializeField] private Image headerBackground = null;
        [SerializeField] private Color lockedHeaderColor = default(Color);
        [SerializeField] private Color unlockedHeaderColor = default(Color);
        [SerializeField] private GameObject timerTextContainer = null;
        [SerializeField] private TimerController timer = null;
        [SerializeField] private Slider timeProgress = null;
        [SerializeField] private Button researchButton = null;
        [SerializeField] private GameObject researchButtonContainer = null;
        [SerializeField] private GameObject cancelButtonContainer = null;
        [SerializeField] private GameObject basicDescriptionContainer = null;
        [SerializeField] private GameObject timerDescriptionContainer = null;
        [SerializeField] private GameObject cardContainer = null;

        [SerializeField] private string noSelectionHeader = null;
        [SerializeField] private string noSelectionDescription = null;
        [SerializeField] private string inProgressHeader = null;
        [SerializeField] private string inProgressDescription = null;
        [SerializeField] private string researchButtonLocked = null;
        [SerializeField] private string researchButtonUnlocked = null;

        /// <summary>
        /// Action run by OnButtonClicked. SetNode sets it and UnsetNode clears it, so a cleared or
        /// in-progress panel does nothing when clicked.
        /// </summary>
        private Action clickCallback = null;

        [Inject] private ILocalizationService _localizationService = null;

        /// <summary>
        /// Passes each subscription straight to the timer's own finish event, so outside listeners
        /// learn when the countdown ends.
        /// </summary>
        public event TimerController.TimerFinishedDelegate TimerFinished
        {
            add
            {
                timer.TimerFinished += value;
            }
            remove
            {
                timer.TimerFinished -= value;
            }
        }

        public void Start()
        {
            // The tick handler is attached once for the life of the view and keeps the slider in
            // step with every countdown that SetTimer starts.
            timer.TimerTickEvent += UpdateProgress;
        }

        public void SetSelectedNode(string iconName, string header, string description, Action onClicked, bool locked = false)
        {
            SetNode(
                iconName,
                header,
                description,
                onClicked,
                false,
                locked);
        }

        public void SetInProgressNode()
        {
            // Shows no icon and sets no click action; the timer is left running here, and SetTimer
            // supplies the countdown.
            SetNode(
                null,
                LocalizeOrDefault(inProgressHeader, "RESEARCH IN PROGRESS (wip)"),
                LocalizeOrDefault(inProgressDescription, "Your Commander is at work (wip)"),
                null,
                true,
                false);
        }

        private void SetNode(string iconName, string headerText, string description, Action onClicked, bool inProgress, bool locked = false)
        {
            this.clickCallback = onClicked;
            // A null icon name clears the sprite instead of loading one.
            if (iconName != null)
            {
                spriteProxy.ChangeAsset(AssetPath.GetMasteryTreeNodeAssetBundleName(),
                AssetPath.GetMasteryTreeIconAssetPath(iconName),
                iconName);
            }
            else
            {
                spriteProxy.Clear();
            }

            header.text = headerText;

            foreach (var placeholder in descriptions)
            {
                placeholder.text = description;
            }

            SetHeaderColor(locked ? lockedHeaderColor : unlockedHeaderColor);

            if (locked)
            {
                Desaturate();
            }
            else
            {
                Saturate();
            }

            basicDescriptionContainer.SetActive(false);
            timerDescriptionContainer.SetActive(true);
            // The button works only for a selected, unlocked branch that is not already being
            // researched.
            researchButton.interactable = !inProgress && !locked;
            // Locked and unlocked labels come from separate keys but share one fallback text.
            buttonText.text = LocalizeOrDefault(locked ? researchButtonLocked : researchButtonUnlocked, "RESEARCH (wip)");

            timerTextContainer.SetActive(inProgress);
            researchButtonContainer.SetActive(!inProgress);
            cancelButtonContainer.SetActive(inProgress);
            cardContainer.SetActive(inProgress);

            // Leaving the in-progress layout empties the bar and halts the countdown; while
            // research is in progress, both are left for SetTimer to manage.
            if (!inProgress)
            {
                timeProgress.value = 0;
                timer.StopTimer();
            }
        }

        /// <summary>
        /// Resets the panel to its no-selection layout: generic texts, a cleared icon, the locked
        /// header tint, a stopped timer and a disabled research button.
        /// </summary>
        public void UnsetNode()
        {
            string header = LocalizeOrDefault(noSelectionHeader, "SELECT A RESEARCH TREE BRANCH (wip)");
            string description = LocalizeOrDefault(noSelectionDescription, "Earn valuable rewards by using your commandsers to master each tree branch. (wip)");

            clickCallback = null;

            spriteProxy.Clear();
            this.header.text = header;

            foreach (var placeholder in descriptions)
            {
                placeholder.text = description;
            }

            SetHeaderColor(lockedHeaderColor);

            basicDescriptionContainer.SetActive(true);
            timerDescriptionContainer.SetActive(false);
            timer.StopTimer();
            researchButton.interactable = false;
            researchButtonContainer.SetActive(true);
            buttonText.text = LocalizeOrDefault(researchButtonUnlocked, "RESEARCH (wip)");
            cancelButtonContainer.SetActive(false);
            cardContainer.SetActive(false);
        }

        public void OnButtonClicked()
        {
            if (clickCallback != null)
            {
                clickCallback.Invoke();
            }
        }

        public void SetTimer(float duration, double timeLeft)
        {
            timeProgress.maxValue = duration;
            // The bar starts at the time already spent: a duration of 100 with 30 left gives 70 of
            // 100.
            timeProgress.value = duration - (float)timeLeft;
            timer.StartTimer(timeLeft);
        }

        private void UpdateProgress(double value)
        {
            // Applies the same conversion on every tick, using the maxValue that SetTimer stored
            // as the duration.
            timeProgress.value = timeProgress.maxValue - (float)value;
        }

        private void SetHeaderColor(Color target)
        {
            // Kills any running header tween without completing it, so the new 0.05 second fade
            // starts from the current color and two fades never compete.
            DOTween.Kill(headerBackground, false);
            headerBackground.DOColor(target, 0.05f);
        }

        private string LocalizeOrDefault(string key, string defaultValue)
        {
            // A null or empty key returns the built-in fallback text; any other key is looked up
            // in the injected localization service.
            if (key.IsNullOrEmpty())
            {
                return defaultValue;
            }
            return _localizationService.GetStringForKey(key);
        }

        private void Desaturate()
        {
            // Builds a new material from the desaturation shader, sets _Desaturation to 1 and
            // assigns it to the icon image.
            var shader = Shader.Find("BridaFen/DesaturatedBlendVertexColor");
            var copyMat = new Material(shader);
            copyMat.SetInt("_Desaturation", 1);
            spriteProxy.ImageComponent.material = copyMat;
        }

        private void Saturate()
        {
            // Sets the flag to 0 on the image's current material, undoing Desaturate.
            spriteProxy.ImageComponent.material.SetInt("_Desaturation", 0);
        }
    }
}
