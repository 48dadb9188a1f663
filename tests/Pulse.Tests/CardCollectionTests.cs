using System;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;
using Xunit;

namespace Pulse.Tests
{
	// J11, card collection and details: training a card through the character service.
	public class CardCollectionTests
	{
		[Fact]
		public void TrainingACardPaysTheCostTheClientShowsAndRaisesItsXp()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				TestGame.LogIn(container);
				long gold = server.Gamers.Get(LCD.LCDSDK.GetAccessToken()).Gold;
				var characters = container.Resolve<ICharacterService>();
				long cost = characters.GetCharacterLevelUpCost(characters.GetCharacterProfileStatsById(1001, false));

				CharacterTrainResponse response = null;
				characters.TrainCharacter<CharacterTrainResponse>(1001, 1, r => response = r, error => Console.WriteLine("train: " + error.Message));
				Assert.True(TestGame.RunUntil(() => response != null));
				Assert.Equal(200, cost);
				Assert.Equal(cost, response.Cost);
				Assert.Equal(100, response.XpAfter);
				Assert.Equal(gold - cost, server.Gamers.Get(LCD.LCDSDK.GetAccessToken()).Gold);
				Assert.Equal(100, container.Resolve<IGamerService>().GetGamerCharacterById(1001).Xp);
			}
		}

		[Fact]
		public void ATrainingTheGamerCannotPayComesBackAsAnErrorAndLeavesTheCard()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				TestGame.LogIn(container);
				var characters = container.Resolve<ICharacterService>();

				BridaFen.Pulse.Domain.Models.IErrors error = null;
				characters.TrainCharacter<CharacterTrainResponse>(1001, 10, r => { }, e => error = e);
				Assert.True(TestGame.RunUntil(() => error != null));
				Assert.Equal(0, container.Resolve<IGamerService>().GetGamerCharacterById(1001).Xp);
			}
		}

		[Fact]
		public void TheLevelUpCostFromAGivenLevelStartsAtThatLevelsXp()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				TestGame.LogIn(container);
				var characters = container.Resolve<ICharacterService>();
				// Level 2 to 3 is 400 - 100 xp, at the common rarity's multiplier of 2.
				Assert.Equal(600, characters.GetCharacterLevelUpCost(characters.GetCharacterProfileStatsById(1001, false), 2));
			}
		}
	}
}
