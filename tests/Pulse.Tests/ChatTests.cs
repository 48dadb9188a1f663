/*
 * Tests of the chat module for a signed-in gamer. WithChat signs in, runs the test inside
 * TestGame.WithPubnub and passes it a chat that Connect has joined to a channel. Connect installs
 * ChatProviderInstaller into a scene container of its own, maps each master-data channel's PubNub
 * name to its localized name, and initializes the chat with the device's configuration. Messages
 * from another player come from a second Pubnub client publishing to the same channel, and each
 * test pumps the loop until the chat's last message changes.
 */
using System;
using System.Collections.Generic;
using BridaFen.BridaFenPubnub;
using BridaFen.Chat.Domain;
using BridaFen.Chat.Domain.Models;
using BridaFen.Chat.Domain.Services;
using BridaFen.Pulse.App.ChatModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using PubNubMessaging.Core;
using UnityEngine;
using Xunit;
using Zenject;

namespace Pulse.Tests
{
	public class ChatTests
	{
		// The chat as the navigation bar starts it: the chat module, the master data's channels, connected
		// to the gamer's preferred channel. The module goes in a container of its own so each test starts
		// with a chat of its own.
		static IChatProviderService Connect(DiContainer container)
		{
			// A new GameObject holds the installer; TestGame.InstallScene returns the scene
			// container the chat services are resolved from.
			var scene = TestGame.InstallScene(container, new GameObject().AddComponent<ChatProviderInstaller>());
			var chat = scene.Resolve<IChatProviderService>();
			// The master data's names in the player's language, as the data-model updater sets them after loading.
			container.Resolve<ILocalizationService>().Initialize();
			var channels = new Dictionary<string, string>();
			// Dictionary.Add throws on a repeated PubNub name, so every channel in the master data
			// needs a distinct one.
			foreach (IPulseChatChannel channel in container.Resolve<IDataModelService>().GetListMasterDataModel<IPulseChatChannel>())
			{
				channels.Add(channel.PubnubChannelName, channel.LocalizedName);
			}
			chat.Initialize(scene.Resolve<IChatConfigurationService>().GetConfiguration(SystemInfo.deviceUniqueIdentifier), new ChatEventHandler(), channels);
			// With null, the chat chooses the channel itself; the first test expects global_1.
			chat.ConnectToChannel(null);
			// RunUntil polls the chat's IsUserConnected method as its condition.
			Assert.True(TestGame.RunUntil(chat.IsUserConnected));
			return chat;
		}

		// Runs the test on the chat of a signed-in gamer, connected to the messaging stand-in.
		static void WithChat(Action<IChatProviderService> test)
		{
			using (TestGame.SignedIn(out var container))
			{
				TestGame.WithPubnub(() => test(Connect(container)));
			}
		}

		static ChatMessage Last(IChatProviderService chat)
		{
			// An empty history gives a new ChatMessage, so conditions polled before any message
			// arrives can read Sender or Message without an index error.
			return chat.prevMessages.Count == 0 ? new ChatMessage() : chat.prevMessages[chat.prevMessages.Count - 1];
		}

		[Fact]
		public void TheGamerReadsAnotherPlayersMessageAndAnswersWithItsProfanityMasked()
		{
			WithChat(chat =>
			{
				Assert.Equal("global_1", chat.CurrentChannel.pubNubChannelName);

				// A second client with the game's keys plays the other player; its publish
				// callbacks do nothing.
				var otherPlayer = new Pubnub(AppConfig.PubnubPublishKey, AppConfig.PubnubSubscribeKey, string.Empty, string.Empty, false) { JsonPluggableLibrary = new JsonDotNetPubnubLibrary() };
				otherPlayer.Publish<string>("global_1", new ChatMessage("Rival", "anyone for a duel?", null), r => { }, e => { });
				Assert.True(TestGame.RunUntil(() => Last(chat).Sender == "Rival"));
				Assert.Equal("anyone for a duel?", Last(chat).Message);

				// The chat's own message comes back with the rude word replaced by "***".
				Assert.True(chat.Submit("you shithead"));
				Assert.True(TestGame.RunUntil(() => Last(chat).Sender != "Rival"));
				Assert.Equal("you ***", Last(chat).Message);
			});
		}

		[Fact]
		public void FloodControlDropsMessagesPastTheLimitAndEmptyOrUnconnectedOnesAreRefused()
		{
			WithChat(chat =>
			{
				bool flooded = false;
				// The subscriber's delegate records whether flood protection is on.
				chat.SubscribeFloodProtectionController(new ChatFloodControlSubscriber { FloodControlActivationDelegate = on => flooded = on });

				// Empty text is refused before it counts toward the flood limit.
				Assert.False(chat.Submit(string.Empty));
				// Exactly FloodMsgeLimit messages are accepted, and the flood flag is then on. The
				// next message is refused, and after Disconnect even ordinary text is refused.
				for (int i = 0; i < chat.ChatConfiguration.FloodMsgeLimit; i++)
				{
					Assert.True(chat.Submit("message " + i));
				}
				Assert.True(flooded);
				Assert.False(chat.Submit("one too many"));

				chat.Disconnect();
				Assert.False(chat.Submit("after leaving"));
			});
		}

		[Fact]
		public void TheChatReadsMessagesAgainAfterAPauseAndAfterTheNetworkComesBack()
		{
			WithChat(chat =>
			{
				var otherPlayer = new Pubnub(AppConfig.PubnubPublishKey, AppConfig.PubnubSubscribeKey, string.Empty, string.Empty, false) { JsonPluggableLibrary = new JsonDotNetPubnubLibrary() };
				// After a pause and resume, the chat is joined to global_1 again by hand and must
				// then read new messages.
				chat.Pause(true);
				chat.Pause(false);
				chat.ConnectToChannel("global_1");
				Assert.True(TestGame.RunUntil(chat.IsUserConnected));
				otherPlayer.Publish<string>("global_1", new ChatMessage("Rival", "back again?", null), r => { }, e => { });
				Assert.True(TestGame.RunUntil(() => Last(chat).Message == "back again?"));

				// Reachability is restored in finally so that a failed wait does not leave the
				// network off. Reconnecting is then allowed the longer limit of 30.
				Application.internetReachability = NetworkReachability.NotReachable;
				try
				{
					Assert.True(TestGame.RunUntil(() => !chat.IsUserConnected()));
				}
				finally
				{
					Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
				}
				Assert.True(TestGame.RunUntil(chat.IsUserConnected, 30));
			});
		}

		[Fact]
		public void TheChatConnectsAgainAfterItsChannelFailedWhileTheNetworkStayedUp()
		{
			var server = TestGame.SignedIn(out var container);
			try
			{
				// The game's settings that give up on a channel after twelve failed reads.
				PubnubManager.InstantiatePubnub(AppConfig.PubnubPublishKey, AppConfig.PubnubSubscribeKey, string.Empty, AppConfig.PubnubUUID, new PulsePubnubConfig(), new DefaultPubnubHandler());
				var chat = Connect(container);
				// Stopping the server while the network stays reachable makes reads fail until the
				// chat drops; a new server must let it connect again.
				server.Dispose();
				Assert.True(TestGame.RunUntil(() => !chat.IsUserConnected(), 30));
				server = TestGame.StartServer();
				Assert.True(TestGame.RunUntil(chat.IsUserConnected, 30));
			}
			finally
			{
				GamePubnub.Stop();
				server.Dispose();
			}
		}
	}
}
