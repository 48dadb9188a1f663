using System;
using System.Net.Sockets;
using BridaFen.ABLib;
using BridaFen.Common.Singleton;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Pulse.Domain.AssetBundles;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Factories;
using BridaFen.Pulse.Domain.ErrorModule.Repositories;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LCDModule.Repositories;
using BridaFen.Pulse.Domain.LCDModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Handler;
using BridaFen.Pulse.Domain.LocalizationModule.Repositories;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.LoginModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Repositories;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Supernova.Client;
using UnityEngine;
using Xunit;

namespace Pulse.Tests
{
	public class GameServerTests
	{
		[Fact]
		public void TheAssetBundleManagerInitializesFromTheServedBundlesAndLoadsACard()
		{
			using (var server = TestGame.StartServer())
			{
				Exception error = null;
				bool done = false;
				new AssetBundlesInstaller().Initialize(Pulse.GameServer.MasterDataBuilder.AssetVersion, () => done = true, e => { error = e; done = true; });
				Assert.True(TestGame.RunUntil(() => done));
				Assert.Null(error);

				GameObject card = null;
				Singleton<AssetBundleManager>.instance.InstantiateAsset<GameObject>(new AssetDescriptor(AssetPath.GetCharacterAssetBundleName(1001, CharacterConstants.CardResolution.Low_Res), AssetPath.lowResCharacterFile, string.Empty), AssetBundlePriorityType.High, null, (e, o) => card = o);
				Assert.True(TestGame.RunUntil(() => card != null));
			}
		}

		[Fact]
		public void PreLoginLoadsTheServedMasterDataAndLoginGivesTheNewGamer()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				TestGame.LogIn(container);
				Assert.Equal("Ayla", container.Resolve<IDataModelService>().GetMasterDataModelEntryById<ICharacter>(1001).Name);
				var gamers = container.Resolve<IGamerService>();
				Assert.Equal(5, gamers.GetCurrentGamer().Characters.Count);
				Assert.Equal(3, gamers.GetCurrentGamerDeckWithIndex(0).NonEmptyCardsCount);
			}
		}
	}
}
