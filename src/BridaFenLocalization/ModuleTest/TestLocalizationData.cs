/*
 * Holds per-language key-to-text tables for TestLocalizationHandler; the langDict property can be
 * swapped to change the data it serves.
 */
using System.Collections.Generic;

namespace BridaFen.BridaFenLocalization.ModuleTest
{
    public class TestLocalizationData
    {
        public Dictionary<BridaFenLocalizationDefinition.Language, Dictionary<string, string>> langDict {get; set;}

        public TestLocalizationData()
        {
        }
    }
}
