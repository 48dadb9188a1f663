/*
 * Loads the gamer's gacha 1 through IGachaService, spins an offer and checks both the client and
 * the server. Results come from GetGachaResult after the success callback has run. The gamer must
 * receive the character and pay the offer's price in gems.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GachaModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.Services;
using Pulse.GameServer;
using Xunit;

namespace Pulse.Tests
{
	public class GachaTests
	{
		[Fact]
		public void TheGamerOpensAGachaSpinsItsOfferAndGetsACharacterForThePrice()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var gachas = container.Resolve<IGachaService>();
				IGamerGacha gacha = null;
				gachas.GetGamerGacha(1, g => gacha = g, null);
				Assert.True(TestGame.RunUntil(() => gacha != null));

				IGachaOffer offer = gacha.GamerGachaOffers[1].GachaOffer;
				var gamer = TestGame.Gamer(server);
				long gems = gamer.Gems;
				bool spun = false;
				IErrors error = null;
				gachas.GachaSpin(offer, () => spun = true, e => error = e);
				// Waiting on either outcome makes a refused spin end the wait at once and show up
				// as a non-null error instead of a timeout.
				Assert.True(TestGame.RunUntil(() => spun || error != null));
				Assert.Null(error);

				List<IRewardResult> results = gachas.GetGachaResult();
				Assert.Equal(BankConstants.ProductType.CHARACTER, Assert.Single(results).ProductTypeEnum);
				Assert.Contains(results[0].ProductId, gamer.Characters);
				Assert.Contains(results[0].ProductId, container.Resolve<IGamerService>().GetGamerCollection().Records);
				// Gems drop by exactly offer.Price. The character appears both in the server's
				// characters and in the client's collection records.
				Assert.Equal(gems - offer.Price, gamer.Gems);
			}
		}

		[Fact]
		public void ASpinTheGamerCannotAffordIsRefusedWithTheGamesCodeAndTheGachaStillLoads()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var gamer = TestGame.Gamer(server);
				// With no gems the gacha still loads in the premium group. The spin is refused
				// with NOT_ENOUGH_FOUNDS_ERROR_CODE, and gems stay 0.
				gamer.Gems = 0;
				var gachas = container.Resolve<IGachaService>();
				IGamerGacha gacha = null;
				gachas.GetGamerGacha(1, g => gacha = g, null);
				Assert.True(TestGame.RunUntil(() => gacha != null));
				Assert.Equal(MasterDataBuilder.PremiumGachaGroup, gacha.GachaDetail.GachaGroup.Id);

				IErrors error = null;
				gachas.GachaSpin(gacha.GetPrimaryOffer().GachaOffer, () => { }, e => error = e);
				Assert.True(TestGame.RunUntil(() => error != null));
				Assert.Equal(ErrorConstants.NOT_ENOUGH_FOUNDS_ERROR_CODE, error.ErrorCode);
				Assert.Equal(0, gamer.Gems);
			}
		}
	}
}
