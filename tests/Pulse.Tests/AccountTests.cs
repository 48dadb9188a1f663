/*
 * Tests of the account flow, run against a local game server from TestGame: the first start's
 * pre-login and login, refresh failures that end in a message popup, nickname changes, and how
 * UpdateHandler merges server JSON into a model. Most tests start or sign in to a server, resolve
 * a service from the game's container and call it with callbacks. They then pump the game loop
 * with TestGame.RunUntil until a callback or flag fires, and compare the client's state with the
 * server's records. The refresh-failure tests share PressedOnRefresh, which watches popup requests
 * before the server is changed and then presses the only button of the first message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Common.Singleton;
using BridaFen.MVP.Popups;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.ApplicationModule;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.Domain.App.LCDControllers;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.NicknameModule.Constants;
using BridaFen.Pulse.Domain.NicknameModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Popups.MessagePopup;
using BridaFen.Supernova.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using Zenject;

namespace Pulse.Tests
{
	public class AccountTests
	{
		/// <summary>
		/// A small model for the UpdateHandler tests; the JsonProperty names are the keys the
		/// parsed JSON uses, so "nickname" and "titles" land on these properties.
		/// </summary>
		public class Profile
		{
			[JsonProperty("nickname")] public string Nickname { get; set; }
			/// <summary>
			/// Keyed by int, so the update must turn the JSON string key "3" into the number 3 for
			/// Titles[3] to find it.
			/// </summary>
			[JsonProperty("titles")] public Dictionary<int, string> Titles { get; set; }
		}

		/// <summary>
		/// Returns the LCD SDK's access token. The LCD controller is started and the loop pumped
		/// only when no token is held yet, so later calls reuse the token without starting the
		/// controller again.
		/// </summary>
		static string Token(DiContainer container)
		{
			if (LCD.LCDSDK.GetAccessToken() == null)
			{
				container.Resolve<LCDController>().Initialize();
				// The RunUntil result is not checked, so a token that never arrives reaches the
				// caller as null.
				TestGame.RunUntil(() => LCD.LCDSDK.GetAccessToken() != null);
			}
			return LCD.LCDSDK.GetAccessToken();
		}

		// The message popups the game asks for from now on.
		static List<MessagePopupRequestData> WatchMessages()
		{
			// The subscription fills this list as requests start, so callers must pump the loop
			// before reading it. The as-cast skips requests for other popup types.
			var shown = new List<MessagePopupRequestData>();
			PopupSystemController.instance.Events.SubscribeOnRequestStart(request =>
			{
				var message = request as PopupRequestModel<MessagePopupRequestData>;
				if (message != null)
				{
					shown.Add(message.Data);
				}
			});
			return shown;
		}

		// A refresh meets the server as the change leaves it: the game shows the message, and the player
		// presses its button; returns what the game prints meanwhile.
		static string PressedOnRefresh(DiContainer container, string message, Action changeServer)
		{
			// The resolved controller is discarded: this call only makes sure the error controller
			// is built before the refresh fails.
			container.Resolve<IErrorController>();
			// Watching starts before the server is changed, so the message the refresh brings is
			// at shown[0].
			var shown = WatchMessages();
			changeServer();
			// Both callbacks are null, so the outcome is seen only through the popup.
			container.Resolve<IGamerSyncService>().Refresh<GamerRefreshResponse>(null, null);
			// Shown, not only asked for: the popup system may still be loading its container.
			Assert.True(TestGame.RunUntil(() => shown.Count > 0 && UnityEngine.Object.FindObjectOfType<MessagePopupController>() != null));
			Assert.Equal(message, shown[0].Message);
			// Single() requires the popup to have exactly one button. Its key is passed to
			// OnButtonPressed, and whatever the press prints is returned for the caller to check.
			return TestGame.Printed(() => UnityEngine.Object.FindObjectOfType<MessagePopupController>().OnButtonPressed(shown[0].Buttons.Keys.Single()));
		}

		/// <summary>
		/// A fresh server has no gamer for the new token, so the first PreLogin reports an inactive
		/// user. Login then creates the gamer, whose Id must match the server's record for that
		/// token.
		/// </summary>
		[Fact]
		public void NewGameRunsPreLoginAndLoginToTheNewAccountsGamer()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				string token = Token(container);
				var startup = container.Resolve<IStartupController>();
				bool? activeUser = null;
				startup.PreLogin(active => activeUser = active);
				Assert.True(TestGame.RunUntil(() => activeUser != null));
				Assert.False(activeUser.Value);

				bool loggedIn = false;
				startup.Login(() => loggedIn = true);
				Assert.True(TestGame.RunUntil(() => loggedIn));
				Assert.Equal(server.Gamers.Get(token).Id, container.Resolve<IGamerService>().GetCurrentGamer().Id);

				// The account that has played is an active user from then on: it logs in with no new game.
				activeUser = null;
				startup.PreLogin(active => activeUser = active);
				Assert.True(TestGame.RunUntil(() => activeUser != null));
				Assert.True(activeUser.Value);
			}
		}

		[Fact]
		public void ASessionTheRestartedServerDoesNotKnowAsksThePlayerToRestart()
		{
			// The server variable is replaced inside the change callback, so the finally disposes
			// whichever server is current at the end.
			var server = TestGame.SignedIn(out var container);
			try
			{
				PressedOnRefresh(container, "Your session has ended. The game will restart.", () =>
				{
					server.Dispose();
					server = TestGame.StartServer();
				});
				// The restart scene starts the game again from its splash.
				Assert.True(TestGame.RunUntil(() => UnityEngine.Object.FindObjectOfType<SplashSceneController>() != null));
			}
			finally
			{
				server.Dispose();
			}
		}

		[Fact]
		public void SocialSignInThatFailsAtLoginIsTurnedOff()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var storage = container.Resolve<ILocalStorageService>();
				// The flag is stored as true before Login. The login still completes, and the
				// stored flag must read false afterwards.
				storage.Save("social_enabled", true);
				bool loggedIn = false;
				container.Resolve<IStartupController>().Login(() => loggedIn = true);
				Assert.True(TestGame.RunUntil(() => loggedIn));
				Assert.False(storage.GetBool("social_enabled"));
			}
		}

		[Fact]
		public void MaintenanceAsksThePlayerToQuit()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				// With the server's Maintenance flag set, the refresh fails with the maintenance
				// message, and pressing its button must lead to EngineLoop.QuitRequested.
				PressedOnRefresh(container, "The server is under maintenance", () => server.Maintenance = true);
				Assert.True(TestGame.RunUntil(() => EngineLoop.QuitRequested));
			}
		}

		[Fact]
		public void AnOutdatedClientIsAskedToUpdate()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				// The actions the app runs on its return, as the start sets them up.
				Singleton<ApplicationManager>.instance.Initialize();
				// The minimum version is the client version with ".1" appended: a client at 1.2
				// would need 1.2.1. The client is therefore older than the minimum and is refused
				// as outdated. The press prints an OpenURL line built from AppConfig.BundleId.
				string printed = PressedOnRefresh(container, "A new version of the game is available", () => server.MinClientVersion = new Version(AppConfig.clientVersion + ".1"));
				Assert.Contains("OpenURL: market://details?id=" + AppConfig.BundleId, printed);
				// The store opened pauses the app, which then quits.
				Assert.True(TestGame.RunUntil(() => EngineLoop.QuitRequested));
			}
		}

		[Fact]
		public void ARequestTheServerDidNotAnswerIsRetriedOnThePlayersOk()
		{
			DiContainer container;
			using (var server = TestGame.StartServer())
			{
				container = TestGame.Load();
				// The gamer sync is saved while the first server is up; that server is disposed
				// when this block ends, so the refresh below gets no answer.
				container.Resolve<IGamerSyncService>().SaveGamerSync(TestGame.LogIn(container));
			}
			container.Resolve<IErrorController>();
			var shown = WatchMessages();
			bool refreshed = false;
			container.Resolve<IGamerSyncService>().Refresh<GamerRefreshResponse>(r => refreshed = true, null);
			Assert.True(TestGame.RunUntil(() => shown.Count > 0));
			// The failed refresh shows a message and must not reach its success callback.
			Assert.False(refreshed);

			using (var server = TestGame.StartServer())
			{
				// A new server starts with no gamers, so the gamer for the current token is
				// created on it before the retry.
				server.Gamers.GetOrCreate(LCD.LCDSDK.GetAccessToken(), 0);
				// Every button's action is run, so the test does not depend on the key of the
				// retry button. The retried refresh must then reach the success callback.
				foreach (var button in shown[0].Buttons.Values)
				{
					button.buttonAction();
				}
				Assert.True(TestGame.RunUntil(() => refreshed));
			}
		}

		[Fact]
		public void ARefreshBringsTheGamersEnergy()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var gamers = container.Resolve<IGamerService>();
				// Recovery is set to fall due 125 seconds from now. The refresh must then leave
				// current energy at the maximum minus 3, and that gap is what this test checks.
				TestGame.Gamer(server).EnergyRecoverAt = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 125;
				bool refreshed = false;
				container.Resolve<IGamerSyncService>().Refresh<GamerRefreshResponse>(r => refreshed = true, null);
				Assert.True(TestGame.RunUntil(() => refreshed));
				Assert.Equal(gamers.GetGamerMaxEnergy() - 3, gamers.GetGamerCurrentEnergy());
			}
		}

		[Fact]
		public void ANicknameIsSetOnTheGamerAndAMalformedOneIsRejected()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var nicknames = container.Resolve<INicknameService>();
				bool set = false;
				nicknames.SetNickname<SetNicknameResponse>("Rowan", r => set = true, null);
				Assert.True(TestGame.RunUntil(() => set));
				Assert.Equal("Rowan", TestGame.Gamer(server).Nickname);

				// TestGame.Refused runs the call with ok and fail callbacks and returns the error
				// it got. The short name must count as rejected, and the server's nickname must
				// stay as set before.
				Assert.True(NicknameErrors.IsNameRejected(TestGame.Refused<SetNicknameResponse>((ok, fail) => nicknames.SetNickname("Bo", ok, fail)).ErrorCode));
				Assert.Equal("Rowan", TestGame.Gamer(server).Nickname);
			}
		}

		[Fact]
		public void AServerUpdateSetsAPropertyToNull()
		{
			var profile = new Profile { Nickname = "Rowan" };
			// A JSON null clears the matching property rather than being skipped.
			UpdateHandler.UpdateModel(profile, JObject.Parse("{\"nickname\":null}"));
			Assert.Null(profile.Nickname);
		}

		[Fact]
		public void AServerUpdateAddsAKeyToADictionaryOfStrings()
		{
			var profile = new Profile();
			// Titles starts null on the new Profile, so the update must create the dictionary
			// before adding the key.
			UpdateHandler.UpdateModel(profile, JObject.Parse("{\"titles\":{\"3\":\"Knight\"}}"));
			Assert.Equal("Knight", profile.Titles[3]);
		}
	}
}
