/*
 * Holds references to the battle screen's UI widgets and exposes small methods that show, hide,
 * fill or wire them, so battle logic calls these instead of the widgets. Many setters check the
 * widget reference first and silently do nothing when it is missing. The mulligan button and
 * autoplay toggle take callbacks from outside. The overlay is either shown for the end of the
 * battle or faded out by the HideOverlay coroutine, and the wave label is filled through the
 * injected localization service.
 */
using System.Collections;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Battle
{
	public class BattleUIController : MonoBehaviour
	{
        [Inject]
        private ILocalizationService _localizationService;

        [SerializeField]
        private Canvas canvasUI;

        [SerializeField]
        private Image overlay;

        [SerializeField]
        private GameObject[] hideObjects;

        public Button mulliganButton;

        public Toggle autoplayToggle;

        public Toggle forfeitToggle;

        public Text waveText;

        public Button pauseButton;
        public SliderController autoPlayTimerBar;
        public SliderController autoMulliganTimerBar;
        public GameObject mullinganLineDivider;
        
        public OpponentInformationController opponentInfoBar;

        public EmoticonController emoticons;

        [SerializeField]
        private BattleProgressController battleProgressController;
        
		public void SetMulliganButtonVisible(bool visible)
        {
            SetGameObjectVisible(mulliganButton.gameObject, visible);
        }

        /// <summary>
        /// Unity's bool conversion on GameObject is false both for null and for destroyed objects,
        /// so a missing object is skipped instead of throwing.
        /// </summary>
        private void SetGameObjectVisible(GameObject go, bool visible)
        {
            if (go)
                go.SetActive(visible);
        }

        /// <summary>
        /// AddListener adds to any existing listeners, so each call stacks another callback on one
        /// click; RemoveMulliganButtonOnClickEvent clears those runtime listeners, though not ones
        /// assigned in the inspector.
        /// </summary>
        public void SetupMulliganButtonOnClickEvent(UnityAction buttonCallback)
        {
            mulliganButton.onClick.AddListener(buttonCallback);
        }
        
        public void RemoveMulliganButtonOnClickEvent()
        {
            mulliganButton.onClick.RemoveAllListeners();
        }
        
        /// <summary>
        /// Invoking onClick runs the listeners directly, whether or not the button is interactable
        /// or visible.
        /// </summary>
        public void PressMulliganButton()
        {
	        mulliganButton.onClick.Invoke();
        }

        public void SetBattleProgressControllerState(bool state)
        {
            if (battleProgressController != null)
            {
                battleProgressController.gameObject.SetActive(state);
            }
        }

        public void UpdateBattleProgress()
        {
            if (battleProgressController != null)
            {
                battleProgressController.UpdateProgress();
            }
        }

        public bool IsAutoplayVisible()
        {
            return autoplayToggle.IsActive();
        }
		
        public bool IsAutoplayOn()
        {
            return autoplayToggle && autoplayToggle.isOn;
        }

        public void SetAutoplayToggleVisible(bool visible)
        {
            if (autoplayToggle)
                autoplayToggle.gameObject.SetActive(visible);
        }

        public void SetAutoplayToggleState(bool isOn)
        {
            if (autoplayToggle)
                autoplayToggle.isOn = isOn;
        }

        /// <summary>
        /// The callback receives the new isOn value, and it also fires when SetAutoplayToggleState
        /// changes the value from code.
        /// </summary>
        public void SetupAutoplayOnToggleEvent(UnityAction<bool> toggleCallback)
        {
                autoplayToggle.onValueChanged.AddListener(toggleCallback);
        }
        
        public bool IsOpponentInfoVisible()
        {
	        return opponentInfoBar.OpponentInformationBarEnabled;
        }
        
        public void SetOpponentInfoVisible(bool visible)
        {
	        if (opponentInfoBar != null)
		        opponentInfoBar.OpponentInformationBarEnabled = visible;
        }
        
        public void SetOpponentInfo(string nickname, bool isLive)
        {
	        if (opponentInfoBar != null)
		        opponentInfoBar.Initialize(nickname, isLive);
	        
        }

        public void SetOpponentThinking(bool value)
        {
	        if (opponentInfoBar != null)
		        opponentInfoBar.ShowOpponentIsThinking(value);
        }

        public bool IsForfeitOn()
        {
            return forfeitToggle && forfeitToggle.isOn;
        }

        public void SetForfeitToggleVisible(bool visible)
        {
            if (forfeitToggle)
                forfeitToggle.gameObject.SetActive(visible);
        }


        public void SetPauseButtonVisible(bool visible)
        {
            if (pauseButton)
                pauseButton.gameObject.SetActive(visible);
        }

        public void SetAutoPlayTimerVisible(bool visible)
        {
            if (autoPlayTimerBar != null)
                autoPlayTimerBar.gameObject.SetActive(visible);
        }

        /// <summary>
        /// Fill is the fraction of time left and the label is the whole seconds left, rounded up:
        /// current 2.5 of total 10 gives fill 0.75 and label 8.
        /// </summary>
        public void SetAutoPlayTimerProgress(float currentDuration, float totalDuration)
        {
	        if (autoPlayTimerBar != null)
		        autoPlayTimerBar.SetProgress(1f - (currentDuration / totalDuration), string.Empty + Mathf.Ceil((totalDuration - currentDuration)));
        }
        
        /// <summary>
        /// The bar is shown only when both visible and autoplay are true.
        /// </summary>
        public void SetAutoMulliganTimerVisible(bool visible, bool autoplay)
        {
	        if (autoMulliganTimerBar != null)
		        autoMulliganTimerBar.gameObject.SetActive(visible && autoplay);
        }
        
        public void SetMulliganLineDividerVisible(bool visible)
        {
            if (mullinganLineDivider != null)
                mullinganLineDivider.gameObject.SetActive(visible);
        }
        
        public void SetAutoMulliganTimerProgress(float currentDuration, float totalDuration)
        {
	        if (autoMulliganTimerBar != null)
		        autoMulliganTimerBar.SetProgress(1f - (currentDuration / totalDuration), string.Empty + Mathf.Ceil((totalDuration - currentDuration)));
        }
        
        public void SetEmoticonsVisible(bool visible)
        {
			emoticons.gameObject.SetActive(visible);
        }

        public void SetUIVisible(bool visible)
        {
            canvasUI.gameObject.SetActive(visible);
        }

        public void SetOverlayVisible(bool visible)
        {
            overlay.gameObject.SetActive(visible);
        }

        /// <summary>
        /// Turns the overlay on and deactivates every entry of hideObjects; nothing in this class
        /// turns them back on.
        /// </summary>
        public void ShowFinishBattleOverlay()
        {
            SetOverlayVisible(true);

            for (int i = 0; i < hideObjects.Length; i++)
            {
                hideObjects[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// This is a coroutine, so it must be run with StartCoroutine. CrossFadeAlpha fades the
        /// overlay's canvas renderer to transparent over duration in scaled time, and
        /// WaitForSeconds waits the same scaled time before the overlay is hidden.
        /// </summary>
        public IEnumerator HideOverlay(float duration)
        {
            SetOverlayVisible(true);
            
            overlay.CrossFadeAlpha(0f, duration, false);

            yield return new WaitForSeconds(duration);

            SetOverlayVisible(false);
            // The crossfade leaves the canvas renderer at alpha 0, so both alphas are set back to
            // 1 and the next SetOverlayVisible(true) shows an opaque overlay again.
            overlay.SetAlpha(1f);
            overlay.canvasRenderer.SetAlpha(1f);
        }

        public void SetWaveText(string waveKey)
        {
            // The key is passed with an empty argument array, so the text carries no format
            // values.
            waveText.text = _localizationService.GetStringForKey(waveKey, new object[0]);
        }
    }
}
