/*
 * Supplies two sample data sets, each with English and Spanish text for _key1, so switching sets
 * visibly changes the displayed string.
 */
using System.Collections.Generic;
using BridaFen.BridaFenLocalization;

namespace BridaFen.BridaFenLocalization.Sample
{
  public static class LocalizationSampleData
  {
      public static Dictionary<BridaFenLocalizationDefinition.Language, Dictionary<string, string>> langDict1;
      public static Dictionary<BridaFenLocalizationDefinition.Language, Dictionary<string, string>> langDict2;
      /// <summary>
      /// The static constructor fills both fields before the class is first used, so
      /// LocalizationManager's field initializer sees non-null tables.
      /// </summary>
      static LocalizationSampleData() {
          langDict1 = new Dictionary<BridaFenLocalizationDefinition.Language, Dictionary<string, string>> {
              {   BridaFenLocalizationDefinition.Language.English,
                  new Dictionary<string, string> {
                      {"_key1", "Hello World" },
                  }
              },
              {   BridaFenLocalizationDefinition.Language.Spanish,
                  new Dictionary<string, string> {
                      {"_key1", "Hola Mundo" },
                  }
              },
          };
          // Same key and languages as langDict1 with different text; a language missing here would
          // make TestLocalizationHandler throw KeyNotFoundException.
          langDict2 = new Dictionary<BridaFenLocalizationDefinition.Language, Dictionary<string, string>> {
              {   BridaFenLocalizationDefinition.Language.English,
                  new Dictionary<string, string> {
                      {"_key1", "Goodbye World" }
                  }
              },
              {   BridaFenLocalizationDefinition.Language.Spanish,
                  new Dictionary<string, string> {
                      {"_key1", "Chao Mundo" }
                  }
              },
          };
      }
  }

}
