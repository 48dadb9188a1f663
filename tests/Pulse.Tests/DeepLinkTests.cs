/*
 * Resolves IDeepLinkService from TestGame.Load and captures what GetDeepLinkUriString prints. The
 * output must name the Android DeepLinkActivity's GetDeepLinkUri method.
 */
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

			string printed = TestGame.Printed(() => deepLinks.GetDeepLinkUriString());

			Assert.Contains("com.bridafen.deeplink.DeepLinkActivity.GetDeepLinkUri", printed);
		}
	}
}
