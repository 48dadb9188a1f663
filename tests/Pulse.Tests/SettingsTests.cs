/*
 * Switches the language through the signed-in localization service and checks the texts and the
 * forced language that is kept. The forced language lives in PlayerPrefs and outlasts the test, so
 * the finally block clears it and goes back to English. The second test builds the service over a
 * handler that has no texts.
 */
using System.Collections.Generic;
using BridaFen.BridaFenLocalization;
using BridaFen.BridaFenLocalization.Sample;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using UnityEngine;
using Xunit;
using Language = BridaFen.BridaFenLocalization.BridaFenLocalizationDefinition.Language;

namespace Pulse.Tests
{
	public class SettingsTests
	{
		/// <summary>
		/// Returns an empty dictionary for every language, so no key can be found.
		/// </summary>
		class NoTexts : IBridaFenLocalizationHandler
		{
			public Dictionary<string, string> GetLocalizationDataForLanguage(Language language)
			{
				return new Dictionary<string, string>();
			}
		}

		[Fact]
		public void ALanguagePickedFromTheOfferedOnesShowsTheGameInItAndIsKeptForTheRestart()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var localization = container.Resolve<ILocalizationService>();
				try
				{
					Assert.Equal(new[] { Language.English, Language.Spanish, Language.French }, localization.GetAvailableLanguages());

					// The second argument true is what makes ForcedLanguage read Spanish below.
					localization.SetLanguage(Language.Spanish, true);

					Assert.Equal("Español", localization.GetStringForKey("loc_spanish_lang"));
					Assert.Equal("Reiniciar", localization.GetStringForKey("loc_restart_language_title"));
					Assert.Equal(Language.Spanish, localization.ForcedLanguage);
				}
				finally
				{
					PlayerPrefs.SetInt(BridaFenLocalizationDefinition.kForcedLanguage, (int)Language.None);
					localization.SetLanguage(Language.English);
				}
			}
		}

		[Fact]
		public void ATextAskedBeforeAnyLanguageIsLoadedReadsError()
		{
			// The two null dependencies are not needed for GetStringForKey.
			var localization = new LocalizationService(BridaFenLocalizationServiceFactory.Create(new NoTexts()), null, null);

			// A key with no loaded text reads "ERROR" rather than the key itself.
			Assert.Equal("ERROR", localization.GetStringForKey("loc_spanish_lang"));
		}
	}
}
