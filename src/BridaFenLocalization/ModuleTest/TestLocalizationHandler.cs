/*
 * Serves localization tables from a TestLocalizationData instance to the repository.
 */
using System.Collections.Generic;

namespace BridaFen.BridaFenLocalization.ModuleTest
{
    public class TestLocalizationHandler : IBridaFenLocalizationHandler
    {
        public TestLocalizationData data {get; set;}
        public Dictionary<string, string> GetLocalizationDataForLanguage(BridaFenLocalizationDefinition.Language language)
        {
            // Reads data.langDict at call time, so a swapped table shows up on the next refresh; a
            // language missing from it throws KeyNotFoundException.
            return data.langDict[language];
        }

        public TestLocalizationHandler()
        {

        }

    }
}
