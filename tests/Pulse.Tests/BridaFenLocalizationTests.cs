/*
 * Checks the localization service that BridaFenLocalizationServiceFactory builds over a small
 * handler with one format key. A forced language has to carry over to a new service instance
 * through PlayerPrefs, and None has to be refused.
 */
using System.Collections.Generic;
using BridaFen.BridaFenLocalization;
using BridaFen.BridaFenLocalization.Sample;
using UnityEngine;
using Xunit;
using Language = BridaFen.BridaFenLocalization.BridaFenLocalizationDefinition.Language;

namespace Pulse.Tests
{
	public class BridaFenLocalizationTests
	{
		/// <summary>
		/// French gets the French table and every other language gets the English one, so a
		/// language that was not kept would show "Hello".
		/// </summary>
		class Texts : IBridaFenLocalizationHandler
		{
			public Dictionary<string, string> GetLocalizationDataForLanguage(Language language)
			{
				return language == Language.French
					? new Dictionary<string, string> { { "greeting", "Bonjour {0}" } }
					: new Dictionary<string, string> { { "greeting", "Hello {0}" } };
			}
		}

		[Fact]
		public void AForcedLanguageIsKeptForTheNextStartAndTextsAreFormatted()
		{
			try
			{
				var service = BridaFenLocalizationServiceFactory.Create(new Texts());
				// The test depends on the true argument to make the choice reach the service
				// created next.
				service.SetCurrentLanguage(Language.French, true);
				Assert.Equal("Bonjour Ayla", service.GetStringForKey("greeting", "Ayla"));

				var restarted = BridaFenLocalizationServiceFactory.Create(new Texts());
				restarted.RefreshData();
				Assert.Equal(Language.French, restarted.ForcedLanguage);
				// With no format arguments the stored pattern comes back as it is, and an unknown
				// key comes back as the key itself.
				Assert.Equal("Bonjour {0}", restarted.GetStringForKey("greeting"));
				Assert.Equal("loc_missing", restarted.GetStringForKey("loc_missing"));
			}
			finally
			{
				// Clears the stored forced language even when an assertion fails, so later tests
				// do not start in French.
				PlayerPrefs.SetInt(BridaFenLocalizationDefinition.kForcedLanguage, (int)Language.None);
			}
		}

		[Fact]
		public void NoneIsRefusedAsALanguage()
		{
			var service = BridaFenLocalizationServiceFactory.Create(new Texts());

			Assert.Throws<BridaFenLocalizationRepository.NoneLanguageException>(() => service.SetCurrentLanguage(Language.None));
		}
	}
}
