/*
 * Shows a text made of a prefix, a value and a suffix, where each part can come from a
 * localization key looked up through an injected ILocalizationService. After injection, Init
 * records the serialized prefix and suffix as fixed parts, then re-applies any serialized keys so
 * their strings are fetched. Setting Prefix or Suffix joins the new piece with that fixed part and
 * the configured space padding, and every change to prefix, value or suffix rewrites the Text
 * component through SetText. Key lookups happen only in play mode and only once the service is
 * present.
 */
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Presentation.Views.Common;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common
{
    [ExecuteInEditMode]
    public class ExtendedTextController : TextView
    {
        [SerializeField]
        protected string _prefix;
        [SerializeField]
        protected string _suffix;
        [SerializeField]
        protected string _localizationKey;
        [SerializeField]
        protected string _prefixLocalizationKey;
        [SerializeField]
        protected string _suffixLocalizationKey;
        [SerializeField]
        protected int _prefixSpaces;
        [SerializeField]
        protected int _suffixSpaces;
        [SerializeField]
        public string[] _arguments;

        [Inject]
        ILocalizationService _localizationService;

        string _value;
        /// <summary>
        /// Serialized prefix and suffix as captured by Init; the Prefix and Suffix setters keep
        /// them in every composed string.
        /// </summary>
        string _originalPrefix;
        string _originalSuffix;

        /// <summary>
        /// Lets Init keep the first captured originals even if it runs again.
        /// </summary>
        bool firstTime = true;

        public virtual string Prefix
        {
            protected get
            {
                return _prefix;
            }
            set
            {
                string stringWithSpaces = string.Empty;
                for (int i = 0; i < _prefixSpaces; i++)
                {
                    stringWithSpaces += " ";
                }

                // Given part first, then the original, then padding: value "x", original "Lv" and
                // 2 prefix spaces give "xLv  ".
                _prefix = value + _originalPrefix + stringWithSpaces;
                SetText();
            }
        }
        public virtual string Value
        {
            protected get
            {
                return _value;
            }
            set
            {
                _value = value;
                SetText();
            }
        }

        public virtual string Suffix
        {
            protected get
            {
                return _suffix;
            }
            set
            {
                string stringWithSpaces = string.Empty;
                for (int i = 0; i < _suffixSpaces; i++)
                {
                    stringWithSpaces += " ";
                }

                // Padding first, then the original, then the given part: 1 suffix space, original
                // "pt" and value "!" give " pt!".
                _suffix = stringWithSpaces + _originalSuffix + value;
                SetText();
            }
        }

        public virtual string LocalizationKey
        {
            protected get
            {
                return _localizationKey;
            }
            set
            {
                _localizationKey = value;
                // In edit mode only the key is stored; no lookup is made.
                if (Application.isPlaying)
                {
                    if (_localizationService == null)
                    {
                        return;
                    }

                    // Arguments, when present, go to the lookup overload that takes them.
                    if (this._arguments == null || this._arguments.Length == 0)
                    {
                        this.Value = this._localizationService.GetStringForKey(this._localizationKey);
                    }
                    else
                    {
                        this.Value = this._localizationService.GetStringForKey(this._localizationKey, this._arguments);
                    }
                }
            }
        }

        public virtual string PrefixLocalizationKey
        {
            protected get
            {
                return _prefixLocalizationKey;
            }
            set
            {
                _prefixLocalizationKey = value;
                if (Application.isPlaying)
                {
                    if (_localizationService == null)
                    {
                        return;
                    }
                    // Goes through the Prefix setter, so the original prefix and padding are
                    // appended to the localized string.
                    Prefix = _localizationService.GetStringForKey(_prefixLocalizationKey);    
                }
            }
        }

        public virtual string SuffixLocalizationKey
        {
            protected get
            {
                return _suffixLocalizationKey;
            }
            set
            {
                _suffixLocalizationKey = value;
                if (Application.isPlaying)
                {
                    if (_localizationService == null)
                    {
                        return;
                    }
                    Suffix = _localizationService.GetStringForKey(_suffixLocalizationKey);
                }
            }
        }

        public virtual int PrefixSpaces
        {
            protected get
            {
                return _prefixSpaces;
            }
            set
            {
                // Stored only; the padding takes effect on the next Prefix assignment.
                _prefixSpaces = value;
            }
        }

        public virtual int SuffixSpaces
        {
            protected get
            {
                return _suffixSpaces;
            }
            set
            {
                // Stored only; the padding takes effect on the next Suffix assignment.
                _suffixSpaces = value;
            }
        }

        protected virtual void SetText()
        {
            if (!Text)
            {
                return;
            }
            // Null parts format as empty, so an unset value shows just prefix and suffix.
            Text.text = string.Format("{0}{1}{2}", _prefix, _value, _suffix);
        }

        [PostInject]
        void Init()
        {
            // Originals must be captured before the key setters below run, because those call the
            // Prefix and Suffix setters that overwrite _prefix and _suffix.
            if (firstTime && string.IsNullOrEmpty(_originalPrefix))
            {
                _originalPrefix = Prefix;
            }

            if (firstTime && string.IsNullOrEmpty(_originalSuffix))
            {
                _originalSuffix = Suffix;
            }

            // Re-assigning each serialized key through its setter performs the lookup now that the
            // service has been injected.
            if (!string.IsNullOrEmpty(_localizationKey)) {
                LocalizationKey = _localizationKey;
            }
            
            if (!string.IsNullOrEmpty(_prefixLocalizationKey)) {
                PrefixLocalizationKey = _prefixLocalizationKey;
            }

            if (!string.IsNullOrEmpty(_suffixLocalizationKey)) {
                SuffixLocalizationKey = _suffixLocalizationKey;
            }

            firstTime = false;
        }

        public void ClearText()
        {
            // Clears only the displayed text; prefix, value and suffix remain and reappear on the
            // next SetText.
            this.Text.text = string.Empty;
        }

        public void SetAlpha(float alphaValue)
        {
            if (!Text)
            {
                return;
            }

            // Color is a struct, so it is copied, changed and assigned back.
            Color newColour = Text.color;
            newColour.a = alphaValue;
            Text.color = newColour;
        }
    }
}
