/*
 * Maps the device language reported by Unity onto the localization Language enum, with English as
 * the fallback for anything unsupported.
 */
using System;
using UnityEngine;

namespace BridaFen.BridaFenLocalization
{
    public static class BridaFenLocalizationUtility
    {
        public static BridaFenLocalizationDefinition.Language GetSystemLanguage()
        {
            // Any exception while reading or mapping the system language also yields English, so
            // the result is never None.
            try
            {
                return Application.systemLanguage.GetBridaFenLocalizationLanguage();
            }
            catch (Exception)
            {
                return BridaFenLocalizationDefinition.Language.English;
            }
        }

        /// <summary>
        /// Extension on SystemLanguage: the six supported languages map to themselves, and every
        /// other value, for example SystemLanguage.Japanese, maps to English.
        /// </summary>
        public static BridaFenLocalizationDefinition.Language GetBridaFenLocalizationLanguage(this SystemLanguage sysLanguage)
        {
            switch (sysLanguage)
            {
                case SystemLanguage.English:
                    return BridaFenLocalizationDefinition.Language.English;

                case SystemLanguage.Spanish:
                    return BridaFenLocalizationDefinition.Language.Spanish;

                case SystemLanguage.French:
                    return BridaFenLocalizationDefinition.Language.French;

                case SystemLanguage.Italian:
                    return BridaFenLocalizationDefinition.Language.Italian;

                case SystemLanguage.German:
                    return BridaFenLocalizationDefinition.Language.German;

                case SystemLanguage.Russian:
                    return BridaFenLocalizationDefinition.Language.Russian;

                default:
                    return BridaFenLocalizationDefinition.Language.English;
            }
        }
    }
}
