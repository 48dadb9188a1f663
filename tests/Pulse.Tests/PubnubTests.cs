using System.Collections.Generic;
using System.Threading;
using BridaFen.BridaFenPubnub;
using PubNubMessaging.Core;
using UnityEngine;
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
			PubnubManager.InstantiatePubnub(AppConfig.PubnubPublishKey, AppConfig.PubnubSubscribeKey, string.Empty, "player-one", new DefaultPubnubConfig());
			bool connected = false;
			Note received = null;
			PubnubManager.Subscribe<Note>("pubnub-test", (channel, note) => received = note, channel => connected = true);
			Assert.True(EngineLoop.RunUntil(() => connected, 10));

			var otherPlayer = new Pubnub(AppConfig.PubnubPublishKey, AppConfig.PubnubSubscribeKey, string.Empty, string.Empty, false);
			otherPlayer.JsonPluggableLibrary = new JsonDotNetPubnubLibrary();
			otherPlayer.Publish<string>("pubnub-test", new Note { text = "hello" }, result => { }, error => { });
			Assert.True(EngineLoop.RunUntil(() => SpinWait.SpinUntil(() => received != null, 10), 100));
			Assert.Equal("hello", received.text);

			List<Note> history = null;
			PubnubManager.History<Note>("pubnub-test", 10, (channel, notes) => history = notes);
			Assert.True(EngineLoop.RunUntil(() => history != null, 10));
			Assert.Equal("hello", Assert.Single(history).text);
		}
	}
}
