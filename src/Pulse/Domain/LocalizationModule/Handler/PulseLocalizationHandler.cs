/*
 * Builds the flat key-to-text table for one language from the localized master data entries. It
 * picks one text field per entry through a language-to-selector map.
 */
using System;
using System.Collections.Generic;
using BridaFen.BridaFenLocalization;
using BridaFen.Pulse.Domain.LocalizationModule.Repositories;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.LocalizationModule.Handler
{
    public class PulseLocalizationHandler : IBridaFenLocalizationHandler
    {
        /// <summary>
        /// Each supported language maps to the ILocalizeText field that holds its text; a language
        /// missing from this map cannot be served directly.
        /// </summary>
        private Dictionary<BridaFenLocalizationDefinition.Language, Func<ILocalizeText, string>> _localizationParseCallbackDictionary = new Dictionary<BridaFenLocalizationDefinition.Language, Func<ILocalizeText, string>>()
        {
            { BridaFenLocalizationDefinition.Language.English, (localizeText) => localizeText.En },
            { BridaFenLocalizationDefinition.Language.Spanish, (localizeText) => localizeText.Es },
            { BridaFenLocalizationDefinition.Language.French, (localizeText) => localizeText.Fr },
            { BridaFenLocalizationDefinition.Language.Italian, (localizeText) => localizeText.It },
            { BridaFenLocalizationDefinition.Language.German, (localizeText) => localizeText.De },
            { BridaFenLocalizationDefinition.Language.Russian, (localizeText) => localizeText.Ru }
        };
        
        IPulseLocalizationRepository _localizationRepository;

        public PulseLocalizationHandler(IPulseLocalizationRepository localizationRepository)
        {
            _localizationRepository = localizationRepository;
        }
        
        /*
         * LocalizationServiceHandler
         */
        public Dictionary<string, string> GetLocalizationDataForLanguage(BridaFenLocalization.BridaFenLocalizationDefinition.Language language)
        {
            // Unsupported languages fall back to English, so asking for a language outside the six
            // listed returns English texts rather than failing.
            if (!_localizationParseCallbackDictionary.ContainsKey(language))
            {
                language = BridaFenLocalizationDefinition.Language.English;
            }
            
            var allLocalizationTexts = _localizationRepository.GetAllLocalizationTexts();
            Dictionary<string, string> localizationData = new Dictionary<string, string>();
            Func<ILocalizeText, string> localizationParseCallback = _localizationParseCallbackDictionary[language];

            foreach (var localizationText in allLocalizationTexts)
            {
                // Every source key is copied, even when the chosen language field is empty or
                // null. For example, German takes localizeText.De for each entry. Keys cannot
                // clash here because they come from a dictionary.
                localizationData.Add(localizationText.Key, localizationParseCallback(localizationText.Value));
            }
                
            return localizationData;
        }
    }
}
