/*
 * Sample singleton that drives the localization service with in-memory test data and lets a scene
 * cycle through languages and data sets. It owns a TestLocalizationData whose table the
 * TestLocalizationHandler reads, so switching data only changes what the next refresh loads, while
 * switching language reloads at once. The first access to instance builds the manager, which fills
 * the data, creates the service and loads English.
 */
using System;
using System.Collections.Generic;
using BridaFen.BridaFenLocalization;
using BridaFen.BridaFenLocalization.ModuleTest;
using UnityEngine;

namespace BridaFen.BridaFenLocalization.Sample
{
    public class LocalizationManager
    {
        private static LocalizationManager _instance;
        public static LocalizationManager instance
        {
            get
            {
                if (_instance == null)
                {
                    Instantiate();
                }
                return _instance;
            }
        }
        /// <summary>
        /// SetData must run first because it creates _data and the handler the factory needs;
        /// SetLanguage then loads English, replacing any forced language the service applied,
        /// without changing the stored value.
        /// </summary>
        private LocalizationManager() {
            IBridaFenLocalizationHandler handler = this.SetData();
            _localizationService = BridaFenLocalizationServiceFactory.Create(handler);
            SetLanguage(BridaFenLocalizationDefinition.Language.English);
        }

        public static void Instantiate()
        {
            if(_instance == null)
            {
                _instance = new LocalizationManager();
            }
        }

        // LanguageUtilities //
        private List<BridaFenLocalizationDefinition.Language> _languages = new List<BridaFenLocalizationDefinition.Language> {
            BridaFenLocalizationDefinition.Language.English,
            BridaFenLocalizationDefinition.Language.Spanish};

        /// <summary>
        /// The order sets the data numbers: GetInfo reports langDict1 as 1 and langDict2 as 2.
        /// </summary>
        private List<Dictionary<BridaFenLocalizationDefinition.Language, Dictionary<string, string>>> _langDicts = new List<Dictionary<BridaFenLocalizationDefinition.Language, Dictionary<string, string>>>
        {
            LocalizationSampleData.langDict1,
            LocalizationSampleData.langDict2
        };

        public string GetInfo()
        {
            // For example Spanish with langDict2 current gives "Language: Spanish \nData: 2".
            return string.Format("Language: {0} \nData: {1}", _currentLanguage.ToString(), _langDicts.IndexOf(_currentLangDict) + 1);
        }

        public string GetStringForKey(string key)
        {
            return _localizationService.GetStringForKey(key);
        }

        public void SwitchLanguages() {
            // English (0) gives 1, Spanish; Spanish (1) gives 2 % 2 = 0, English; a language not
            // in the list gives -1 + 1 = 0, English.
            int index = (_languages.IndexOf(_currentLanguage) + 1) % _languages.Count;
            SetLanguage(_languages[index]);
        }
        public void SwitchData() {
            // Finds the current table by reference; the service keeps the old strings until
            // RefreshData.
            int index = (_langDicts.IndexOf(_currentLangDict) + 1) % _langDicts.Count;
            UpdateData(_langDicts[index]);
        }
        public void RefreshData() {
            _localizationService.RefreshData();
        }

        private IBridaFenLocalizationHandler SetData() {
            _data = new TestLocalizationData ();
            UpdateData(LocalizationSampleData.langDict1);
            TestLocalizationHandler handler = new TestLocalizationHandler();
            handler.data = this._data;
            return handler;
        }

        private void SetLanguage(BridaFenLocalizationDefinition.Language language) {
            _currentLanguage = language;
            _localizationService.SetCurrentLanguage(language, false);
        }

        private void UpdateData(Dictionary<BridaFenLocalizationDefinition.Language, Dictionary<string, string>> langDict){
            // Both fields point at the same table; _currentLangDict is what SwitchData and GetInfo
            // search for.
            _currentLangDict = langDict;
            _data.langDict = langDict;
        }

        // Data Management //
        private TestLocalizationData _data;

        #region LocalizationService

        private IBridaFenLocalizationService _localizationService = null;

        #endregion

        #region LanguageManagement

        BridaFenLocalizationDefinition.Language _currentLanguage;


        #endregion

        private Dictionary<BridaFenLocalizationDefinition.Language, Dictionary<string, string>> _currentLangDict;

    }
}
