/*
 * Keeps the current language and the key-to-text table loaded for it from the handler, and looks
 * up strings in that table. Choosing the language and loading the table are separate steps:
 * SetCurrentLanguage only records the language, RefreshData fetches the table, and
 * SetCurrentLanguageAndRefreshData does both.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.BridaFenLocalization
{
    public class BridaFenLocalizationRepository : IBridaFenLocalizationRepository
    {
        public class NoneLanguageException : Exception
        {
            public NoneLanguageException() { }
        }

        public class NoLocalizationDataException : Exception
        {
            public NoLocalizationDataException() { }
        }

        private IBridaFenLocalizationHandler _localizationHandler;
        private BridaFenLocalizationDefinition.Language _currentLanguage = BridaFenLocalizationDefinition.Language.English;

        /// <summary>
        /// Stays null until the first RefreshData, and GetStringForKey throws
        /// NoLocalizationDataException while it is null.
        /// </summary>
        private Dictionary<string, string> _localizationData;

        public BridaFenLocalizationRepository(IBridaFenLocalizationHandler localizationHandler)
        {
            if (localizationHandler == null)
            {
                throw new ArgumentNullException("localizationHandler");
            }

            _localizationHandler = localizationHandler;

            // Replaces the English initial value with the device language, which falls back to
            // English for unsupported languages.
            _currentLanguage = BridaFenLocalizationUtility.GetSystemLanguage();
        }

        public void SetCurrentLanguage(BridaFenLocalizationDefinition.Language currentLanguage)
        {
            // None is rejected, so the current language is never None.
            if (currentLanguage == BridaFenLocalizationDefinition.Language.None)
            {
                throw new NoneLanguageException();
            }

            _currentLanguage = currentLanguage;
        }

        public void SetCurrentLanguageAndRefreshData(BridaFenLocalizationDefinition.Language currentLanguage)
        {
            SetCurrentLanguage(currentLanguage);

            RefreshData();
        }

        public void RefreshData()
        {
            // Replaces the whole table; the handler decides what happens for a language it has no
            // data for.
            _localizationData = _localizationHandler.GetLocalizationDataForLanguage(_currentLanguage);
        }

        public string GetStringForKey(string localizationKey, params object[] args)
        {
            if (localizationKey == null)
            {
                throw new ArgumentNullException("localizationKey");
            }

            if (_localizationData == null)
            {
                throw new NoLocalizationDataException();
            }

            // キーが見つからなかった場合は、キーを返す
            if (!_localizationData.ContainsKey(localizationKey))
            {
                return localizationKey;
            }

            var localizedString = _localizationData[localizationKey];
            // Without arguments the text is returned as stored, so braces in it are not parsed by
            // string.Format.
            if (args.Length <= 0) return localizedString;
            // For example a stored "Score {0}" with args {5} gives "Score 5".
            localizedString = string.Format(localizedString, args);

            return localizedString;
        }
    }
}
