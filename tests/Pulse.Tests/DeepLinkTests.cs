using BridaFen.DeepLink;
using BridaFen.DeepLink.Factories;
using BridaFen.DeepLink.Repositories;
using BridaFen.DeepLink.Services;
using Xunit;

namespace Pulse.Tests
{
	public class DeepLinkTests
	{
		class Launch : IDeepLinkAdapterFactory, IDeepLinkAdapter
		{
			public string uri;
			public bool noAdapter;

			public IDeepLinkAdapter Create()
			{
				return noAdapter ? null : this;
			}

			public string GetDeepLinkUriString()
			{
				return uri;
			}
		}

		[Fact]
		public void TheGamesDeepLinkServiceReportsNoLinkWhenTheAppWasOpenedPlainly()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();

				Assert.Null(container.Resolve<IDeepLinkService>().GetDeepLinkUriString());
			}
		}

		[Fact]
		public void TheLinkThatOpenedTheAppPassesThroughAndAMissingAdapterGivesNone()
		{
			var opened = new DeepLinkService(new DeepLinkRepository(new Launch { uri = "deckstorm://gacha/1" }));
			var unsupported = new DeepLinkService(new DeepLinkRepository(new Launch { noAdapter = true }));

			Assert.Equal("deckstorm://gacha/1", opened.GetDeepLinkUriString());
			Assert.Null(unsupported.GetDeepLinkUriString());
		}
	}
}
