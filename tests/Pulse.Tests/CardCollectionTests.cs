/*
 * Each test signs in through TestGame.SignedIn and resolves services from the returned container.
 * Replies arrive through callbacks, so TestGame.RunUntil polls until they land. The asserts then
 * compare the reply, the client's own records and the server's gamer from TestGame.Gamer.
 * TestGame.Refused covers requests that must come back as errors.
 */
using System;
using System.Linq;
using BridaFen.Pulse.Domain.EssenceModule.Service;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.RuneModule.Services;
using BridaFen.Pulse.Domain.Services;
using Xunit;

namespace Pulse.Tests
{
	// Card collection and details: training, fusing, evolving a card, its runes and essences,
	// through the game's services.
	public class CardCollectionTests
	{
		[Fact]
		public void TrainingACardPaysTheCostTheClientShowsAndRaisesItsXp()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				long gold = TestGame.Gamer(server).Gold;
				var characters = container.Resolve<ICharacterService>();
				// The cost is computed on the client from the card's profile stats. The server
				// must charge the same amount: here 200 gold, for 100 xp.
				long cost = characters.GetCharacterLevelUpCost(characters.GetCharacterProfileStatsById(1001, false));

				CharacterTrainResponse response = null;
				characters.TrainCharacter<CharacterTrainResponse>(1001, 1, r => response = r, error => Console.WriteLine("train: " + error.Message));
				Assert.True(TestGame.RunUntil(() => response != null));
				Assert.Equal(200, cost);
				Assert.Equal(cost, response.Cost);
				Assert.Equal(100, response.XpAfter);
				Assert.Equal(gold - cost, TestGame.Gamer(server).Gold);
				// The client's record of the card also moves to 100 xp from the reply, not only
				// the server's state.
				Assert.Equal(100, container.Resolve<IGamerService>().GetGamerCharacterById(1001).Xp);
			}
		}

		[Fact]
		public void ATrainingTheGamerCannotPayComesBackAsAnErrorAndLeavesTheCard()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var characters = container.Resolve<ICharacterService>();

				// The same request with 10 instead of 1 costs more than the gamer has, and the
				// card's xp stays 0.
				TestGame.Refused<CharacterTrainResponse>((ok, fail) => characters.TrainCharacter(1001, 10, ok, fail));
				Assert.Equal(0, container.Resolve<IGamerService>().GetGamerCharacterById(1001).Xp);
			}
		}

		[Fact]
		public void ACardFusedAndTrainedToItsCapEvolvesAndKeepsItsPlaceAndTraining()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var characters = container.Resolve<ICharacterService>();
				var gamer = TestGame.Gamer(server);

				CharacterFusionTrainResponse fused = null;
				// Fusing card 1013 uses up card 1015, which leaves the gamer's characters.
				characters.TrainFusionLevel(1013, 1, r => fused = r);
				Assert.True(TestGame.RunUntil(() => fused != null));
				Assert.DoesNotContain(1015L, gamer.Characters);
				CharacterTrainResponse trained = null;
				characters.TrainCharacter<CharacterTrainResponse>(1013, 2, r => trained = r, e => { });
				Assert.True(TestGame.RunUntil(() => trained != null));

				var card = characters.GetCharacterProfileStatsById(1013, false);
				// Fusion followed by training with 2 makes the card evolvable. Evolving replaces
				// 1013 with 1014, carries fusion level 1 over to the new id and leaves one soul of
				// id 4004.
				Assert.True(card.IsEvolvable);
				CharacterEvolveResponse evolved = null;
				characters.EvolveCard<CharacterEvolveResponse>(card, r => evolved = r, e => { });
				Assert.True(TestGame.RunUntil(() => evolved != null));
				Assert.Equal(1014, evolved.ToUnitId);
				Assert.Contains(1014L, gamer.Characters);
				Assert.DoesNotContain(1013L, gamer.Characters);
				Assert.Equal(1, gamer.Souls[4004]);
				Assert.Equal(1, container.Resolve<IGamerService>().GetGamerCharacterById(1014).Fusion);
			}
		}

		[Fact]
		public void ACardsMagicDefenseGrowsFromItsOwnRangeAndCountsInItsTotalStats()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				// The served cards give magic defense the same range as magic attack.
				ICharacter ayla = container.Resolve<IDataModelService>().GetMasterDataModelEntryById<ICharacter>(1001);
				Assert.Equal(ayla.MagicAttack, ayla.MagicDefense);
				// TotalStats sums Hp, Attack, Defense, Agility and both magic values. Magic
				// defense equals magic attack here, which gives the 2 * MagicAttack term.
				Assert.Equal(ayla.Hp + ayla.Attack + ayla.Defense + 2 * ayla.MagicAttack + ayla.Agility, ayla.TotalStats);
			}
		}

		[Fact]
		public void ACommonCardIsNotEvolvedOrAbsolvedAndNothingIsSent()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var characters = container.Resolve<ICharacterService>();
				var common = characters.GetCharacterProfileStatsById(1001, false);

				IErrors evolveError = null, absolveError = null;
				// For a common card both calls report error 400 through the error callback before
				// returning, so the errors are read without RunUntil.
				characters.EvolveCard<CharacterEvolveResponse>(common, r => { }, e => evolveError = e);
				characters.RebirthCard<CharacterAbsolveResponse>(common, r => { }, e => absolveError = e);
				Assert.Equal(400, evolveError.ErrorCode);
				Assert.Equal(400, absolveError.ErrorCode);
				// A rare card goes to the server, which refuses it as not ready.
				Assert.Equal(400, TestGame.Refused<CharacterEvolveResponse>((ok, fail) => characters.EvolveCard(characters.GetCharacterProfileStatsById(1002, false), ok, fail)).ErrorCode);
			}
		}

		[Fact]
		public void AutoFillEquipsTheStrongestRuneOfEachTypeAndClearingTakesThemOff()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				// The rune names are localized, as the startup's localization step sets them up.
				container.Resolve<BridaFen.Pulse.Domain.LocalizationModule.Services.ILocalizationService>().Initialize();
				var runes = container.Resolve<IRuneService>();
				var characters = container.Resolve<ICharacterService>();
				var gamer = TestGame.Gamer(server);

				BaseResponse filled = null;
				runes.AutoFillRunes<BaseResponse>(characters.GetCharacterProfileStatsById(1001, false), r => filled = r, e => { });
				Assert.True(TestGame.RunUntil(() => filled != null));
				// The iron helm (uuid 2) beats the bronze one; one rune of each of the four types.
				Assert.Equal(new long[] { 2, 3, 4, 5 }, gamer.Gear.Where(g => g.Value[1] == 1001).Select(g => g.Key).OrderBy(u => u));
				Assert.Equal(4, container.Resolve<IGamerService>().GetGamerCharacterById(1001).Gear.Count);

				BaseResponse cleared = null;
				runes.ClearAllRunes<BaseResponse>(1001, r => cleared = r, e => { });
				Assert.True(TestGame.RunUntil(() => cleared != null));
				Assert.DoesNotContain(gamer.Gear.Values, g => g[1] != 0);
			}
		}

		[Fact]
		public void SoldEssencesPayTheirSellValueAndAnEssenceTheGamerLacksIsRefused()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var essences = container.Resolve<IEssenceService>();
				var gamer = TestGame.Gamer(server);
				long gold = gamer.Gold;

				EssenceSellResponse sold = null;
				// Listing id 4002 twice sells two of it. The sale pays 60 gold in all and leaves a
				// count of 1 in the client's record.
				essences.SellEssences<EssenceSellResponse>(new long[] { 4002, 4002 }, r => sold = r, e => { });
				Assert.True(TestGame.RunUntil(() => sold != null));
				Assert.Equal(60, sold.Gold);
				Assert.Equal(gold + 60, gamer.Gold);
				Assert.Equal(1, container.Resolve<IGamerService>().GetCurrentGamer().Souls[4002].Num);

				// The gamer holds no 4004 at sign-in, so the sale is refused and gold stays at the
				// earlier total.
				TestGame.Refused<EssenceSellResponse>((ok, fail) => essences.SellEssences(new long[] { 4004 }, ok, fail));
				Assert.Equal(gold + 60, gamer.Gold);
			}
		}
	}
}
