/*
 * Exercises the PubnubManager wrapper against the server from TestGame.StartServer. The manager
 * subscribes, a separate raw Pubnub client publishes as another player, and then the manager
 * publishes and reads the channel's history. Each step is waited on with RunUntil. A second test
 * walks a SafeDictionary's keys while adding entries.
 */
using System.Collections.Generic;
using BridaFen.BridaFenPubnub;
using PubNubMessaging.Core;
using Xunit;

namespace Pulse.Tests
{
	public class PubnubTests
	{
		public class Note
		{
			public string text;
		}

		[Fact]
		public void MessageFromAnotherPlayerReachesTheManagersSubscriptionAndItsHistory()
		{
			using (TestGame.StartServer())
			{
				PubnubManager.InstantiatePubnub(AppConfig.PubnubPublishKey, AppConfig.PubnubSubscribeKey, string.Empty, "player-one", new DefaultPubnubConfig());
				bool connected = false;
				Note received = null;
				PubnubManager.Subscribe<Note>("pubnub-test", (channel, note) => received = note, channel => connected = true);
				// The other player publishes only after the connect callback, so the message
				// cannot go out before the subscription is live.
				Assert.True(TestGame.RunUntil(() => connected));

				var otherPlayer = new Pubnub(AppConfig.PubnubPublishKey, AppConfig.PubnubSubscribeKey, string.Empty, string.Empty, false);
				otherPlayer.JsonPluggableLibrary = new JsonDotNetPubnubLibrary();
				otherPlayer.Publish<string>("pubnub-test", new Note { text = "hello" }, result => { }, error => { });
				Assert.True(TestGame.RunUntil(() => received != null));
				Assert.Equal("hello", received.text);

				bool? sent = null;
				PubnubManager.Publish("pubnub-test", new Note { text = "back" }, (channel, success) => sent = success);
				Assert.True(TestGame.RunUntil(() => sent != null));
				Assert.True(sent);

				List<Note> history = null;
				PubnubManager.History<Note>("pubnub-test", 10, (channel, notes) => history = notes);
				Assert.True(TestGame.RunUntil(() => history != null));
				// History comes back newest first: "back", sent after "hello", is listed first.
				Assert.Equal(new[] { "back", "hello" }, history.ConvertAll(note => note.text));
				// Destroys the manager's object so a later test's InstantiatePubnub builds a new
				// client.
				GamePubnub.Stop();
			}
		}

		[Fact]
		public void TheKeysOfASafeDictionaryStayAsTheyWereWhileItGrows()
		{
			var channels = new SafeDictionary<string, int> { { "global_1", 1 }, { "global_2", 2 } };
			var walked = new List<string>();
			foreach (string channel in channels.Keys)
			{
				walked.Add(channel);
				channels.Add("guild_" + walked.Count, 0);
			}
			// The walk sees only the two keys present when it began, so adding inside the loop
			// neither throws nor extends it.
			Assert.Equal(new[] { "global_1", "global_2" }, walked);
			// Both "guild_1" and "guild_2" were still added, giving four entries.
			Assert.Equal(4, channels.Count);
		}
	}
}
