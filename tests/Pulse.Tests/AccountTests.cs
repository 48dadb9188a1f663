using System;
using System.Collections.Generic;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.MVP.Popups;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.App.LCDControllers;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.NicknameModule.Constants;
using BridaFen.Pulse.Domain.NicknameModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Popups.MessagePopup;
using Xunit;
using Zenject;

namespace Pulse.Tests
{
	public class AccountTests
	{
		static string Token(DiContainer container)
		{
			if (LCD.LCDSDK.GetAccessToken() == null)
			{
				container.Resolve<LCDController>().Initialize();
				TestGame.RunUntil(() => LCD.LCDSDK.GetAccessToken() != null);
			}
			return LCD.LCDSDK.GetAccessToken();
		}

		// The message popups the game asks for from now on.
		static List<MessagePopupRequestData> WatchMessages()
		{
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

		// What a restart of the app leaves: no popups, the server requests dropped.
		static void Restart(DiContainer container)
		{
			container.Resolve<IPopupService>().ClearStack();
			container.Resolve<IServerCommunicationService>().Reset();
		}

		// The message the game shows when a refresh meets the server as the change leaves it; the app is
		// restarted after it.
		static string MessageOnRefresh(DiContainer container, Action changeServer)
		{
			container.Resolve<IErrorController>();
			var shown = WatchMessages();
			changeServer();
			container.Resolve<IGamerSyncService>().Refresh<GamerRefreshResponse>(null, null);
			// Shown, not only asked for: the popup system may still be loading its container.
			Assert.True(TestGame.RunUntil(() => shown.Count > 0 && UnityEngine.Object.FindObjectOfType<MessagePopupController>() != null));
			string message = shown[0].Message;
			Restart(container);
			return message;
		}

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
			var server = TestGame.StartServer();
			try
			{
				var container = TestGame.Load();
				TestGame.LogIn(container);
				Assert.Equal("Your session has ended. The game will restart.", MessageOnRefresh(container, () =>
				{
					server.Dispose();
					server = TestGame.StartServer();
				}));
			}
			finally
			{
				server.Dispose();
			}
		}

		[Fact]
		public void TheConnectionCheckPingsTheGameServersHost()
		{
			var container = TestGame.Load();
			bool? replied = null;
			container.Resolve<CoroutineFactory>().StartCoroutine(container.Resolve<IDeviceInfoService>().PingCoroutine(() => replied = true, () => replied = false));
			Assert.True(TestGame.RunUntil(() => replied != null));
			Assert.True(replied.Value);
		}

		[Fact]
		public void SocialSignInThatFailsAtLoginIsTurnedOff()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				TestGame.LogIn(container);
				var storage = container.Resolve<ILocalStorageService>();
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
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				TestGame.LogIn(container);
				Assert.Equal("The server is under maintenance", MessageOnRefresh(container, () => server.Maintenance = true));
			}
		}

		[Fact]
		public void AnOutdatedClientIsAskedToUpdate()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				TestGame.LogIn(container);
				Assert.Equal("A new version of the game is available", MessageOnRefresh(container, () => server.MinClientVersion = new Version(AppConfig.clientVersion + ".1")));
			}
		}

		[Fact]
		public void ARequestTheServerDidNotAnswerIsRetriedOnThePlayersOk()
		{
			DiContainer container;
			using (var server = TestGame.StartServer())
			{
				container = TestGame.Load();
				container.Resolve<IGamerSyncService>().SaveGamerSync(TestGame.LogIn(container));
			}
			container.Resolve<IErrorController>();
			var shown = WatchMessages();
			bool refreshed = false;
			container.Resolve<IGamerSyncService>().Refresh<GamerRefreshResponse>(r => refreshed = true, null);
			Assert.True(TestGame.RunUntil(() => shown.Count > 0));
			Assert.False(refreshed);

			using (var server = TestGame.StartServer())
			{
				server.Gamers.GetOrCreate(LCD.LCDSDK.GetAccessToken(), 0);
				foreach (var button in shown[0].Buttons.Values)
				{
					button.buttonAction();
				}
				Assert.True(TestGame.RunUntil(() => refreshed));
			}
		}

		[Fact]
		public void AVisitIsCountedAndARefreshBringsTheGamersEnergy()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				container.Resolve<IGamerSyncService>().SaveGamerSync(TestGame.LogIn(container));
				var gamer = server.Gamers.Get(LCD.LCDSDK.GetAccessToken());
				var gamers = container.Resolve<IGamerService>();
				bool visited = false;
				gamers.VisitWebPage<BaseResponse>(GamerConstants.PageVisitType.FORUM, r => visited = true, null);
				Assert.True(TestGame.RunUntil(() => visited));

				gamer.EnergyRecoverAt = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 125;
				bool refreshed = false;
				container.Resolve<IGamerSyncService>().Refresh<GamerRefreshResponse>(r => refreshed = true, null);
				Assert.True(TestGame.RunUntil(() => refreshed));
				Assert.Equal(gamers.GetGamerMaxEnergy() - 3, gamers.GetGamerCurrentEnergy());
			}
		}

		[Fact]
		public void ANicknameIsSetOnTheGamerAndAMalformedOneIsRejected()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				TestGame.LogIn(container);
				var nicknames = container.Resolve<INicknameService>();
				bool set = false;
				nicknames.SetNickname<SetNicknameResponse>("Rowan", r => set = true, null);
				Assert.True(TestGame.RunUntil(() => set));
				Assert.Equal("Rowan", server.Gamers.Get(LCD.LCDSDK.GetAccessToken()).Nickname);

				IErrors error = null;
				nicknames.SetNickname<SetNicknameResponse>("Bo", null, e => error = e);
				Assert.True(TestGame.RunUntil(() => error != null));
				Assert.True(NicknameErrors.IsNameRejected(error.ErrorCode));
				Assert.Equal("Rowan", server.Gamers.Get(LCD.LCDSDK.GetAccessToken()).Nickname);
			}
		}
	}
}
