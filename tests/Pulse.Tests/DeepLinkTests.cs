using BridaFen.DeepLink.Services;
using Xunit;

namespace Pulse.Tests
{
	public class DeepLinkTests
	{
		[Fact]
		public void TheGamesDeepLinkServiceAsksTheAndroidActivityForTheLinkThatOpenedTheApp()
		{
			var deepLinks = TestGame.Load().Resolve<IDeepLinkService>();
			string link = "not asked";

			string printed = TestGame.Printed(() => link = deepLinks.GetDeepLinkUriString());

			Assert.Contains("com.bridafen.deeplink.DeepLinkActivity.GetDeepLinkUri", printed);
			Assert.Null(link);
		}
	}
}
