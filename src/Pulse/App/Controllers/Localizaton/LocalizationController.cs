/*
 * Shows a localized string from the injected localization service in a UI Text label, optionally
 * upper- or lower-cased. UpdateText runs on Start, on OnEnable when updateTextOnEnable is set, and
 * on each LocalizationKey assignment. It then passes through LocalizeText, SetText and FormatText.
 * Outside play mode UpdateText returns at once, so in the editor the label keeps whatever text it
 * already has.
 */
using System;
using BridaFen.BridaFenLocalization;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Localizaton
{
    /// <summary>
    /// Awake, Start and OnEnable also run in the editor, but only Awake takes effect there, filling
    /// textLabel.
    /// </summary>
    [ExecuteInEditMode]
    public class LocalizationController : MonoBehaviour
    {
        [SerializeField] public Text textLabel;

        [SerializeField] public string localizationKey;

        [SerializeField] public TextFormat format;

        [SerializeField] public bool updateTextOnEnable;

        [Inject] private ILocalizationService _localizationService;

        public ILocalizationService LocalizationService
        {
            set { _localizationService = value; }
        }

        public string LocalizationKey
        {
            get { return localizationKey; }
            set
            {
                // A null or empty value keeps the current key, yet UpdateText still runs, so
                // assigning "" re-renders the old key.
                localizationKey = String.IsNullOrEmpty(value) ? localizationKey : value;
                UpdateText();
            }
        }

        private void Awake()
        {
            if (textLabel == null)
            {
                textLabel = GetComponent<Text>();
            }
        }

        private void Start()
        {
            UpdateText();
        }

        private void OnEnable()
        {
            if (updateTextOnEnable)
            {
                UpdateText();
            }
        }

        private void UpdateText()
        {
            if (!Application.isPlaying)
            {
                return;
            }

            if (_localizationService == null)
            {
                // Asks gameObject.Inject() to fill the service when neither injection nor the
                // setter supplied it; if it stays null, LocalizeText writes an empty string.
                gameObject.Inject();
            }

            if (localizationKey != string.Empty)
            {
                LocalizeText(localizationKey);
            }
        }

        public void LocalizeText(string locKey, params object[] args)
        {
            // A missing service or NoLocalizationDataException leaves text empty, so the label is
            // cleared instead of keeping stale text; any other exception propagates.
            var text = string.Empty;
            try
            {
                if (_localizationService != null)
                {
                    text = _localizationService.GetStringForKey(locKey, args);
                }
            }
            catch (BridaFenLocalizationRepository.NoLocalizationDataException)
            {
            }

            SetText(text);
        }

        public void SetText(string text)
        {
            if (textLabel == null)
            {
                return;
            }

            textLabel.text = FormatText(text);
        }

        public void SetColor(Color newColor)
        {
            if (textLabel != null)
            {
                textLabel.color = newColor;
            }
        }

        private string FormatText(string text)
        {
            switch (format)
            {
                case TextFormat.ToUpper: return text.ToUpper();
                case TextFormat.ToLower: return text.ToLower();
                default: return text;
            }
        }
    }
}
