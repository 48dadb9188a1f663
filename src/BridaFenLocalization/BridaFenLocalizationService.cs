/*
 * Wires the localization repository to the stored forced-language setting and tells listeners when
 * the language changes. On construction a stored forced language other than None becomes the
 * repository's current language, but no table is loaded, so RefreshData or SetCurrentLanguage must
 * run before GetStringForKey. SetCurrentLanguage can also save the language as forced, then
 * reloads the table and raises OnLanguageUpdated.
 */
using System;
using UnityEngine;

namespace BridaFen.BridaFenLocalization
{
    public class BridaFenLocalizationService : IBridaFenLocalizationService
    {
        private IBridaFenLocalizationRepository _localizationRepository;
        private IBridaFenLocalizationLanguageStorageRepository _localizationLanguageStorageRepository = null;

        /// <summary>
        /// Raised only after the new language's table has loaded; RefreshData alone does not raise
        /// it.
        /// </summary>
        public System.Action OnLanguageUpdated { get; set; }

        public BridaFenLocalizationService(IBridaFenLocalizationRepository localizationRepository, IBridaFenLocalizationLanguageStorageRepository localizationLanguageStorageRepository)
        {
            if (localizationRepository == null)
            {
                throw new System.ArgumentNullException("localizationRepository = null");
            }

            if (localizationLanguageStorageRepository == null)
            {
                throw new System.ArgumentNullException("localizationLanguageStorageRepository = null");
            }

            _localizationRepository = localizationRepository;
            _localizationLanguageStorageRepository = localizationLanguageStorageRepository;

            if (ForcedLanguage != BridaFenLocalizationDefinition.Language.None)
            {
                _localizationRepository.SetCurrentLanguage(ForcedLanguage);
            }
        }

        /// <summary>
        /// Reads and writes go straight to the storage repository, so the value outlives this
        /// instance.
        /// </summary>
        public BridaFenLocalizationDefinition.Language ForcedLanguage
        {
            get
            {
                return _localizationLanguageStorageRepository.ForcedLanguage;
            }
            set
            {
                _localizationLanguageStorageRepository.ForcedLanguage = value;
            }
        }

        public void SetCurrentLanguage(BridaFenLocalizationDefinition.Language language, bool setForced = false)
        {
            if (setForced)
            {
                // Stored before the switch, so passing None with setForced saves None even though
                // the repository then throws NoneLanguageException.
                ForcedLanguage = language;
            }

            _localizationRepository.SetCurrentLanguageAndRefreshData(language);

            if (OnLanguageUpdated != null)
            {
                OnLanguageUpdated();
            }
        }

        public void RefreshData()
        {
            _localizationRepository.RefreshData();
        }

        public string GetStringForKey(string localizationKey, params object[] args)
        {
            return _localizationRepository.GetStringForKey(localizationKey, args);
        }

    }
}
