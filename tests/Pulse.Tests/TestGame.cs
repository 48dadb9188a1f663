using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using BridaFen.MVP.Popups;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.Domain.LoginModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zenject;

namespace Pulse.Tests
{
	// The game as the program joins it: the game-server stand-in on a free port, the app-wide installers
	// loaded by host/, and a signed-in account.
	public static class TestGame
	{
		class AccountSession : LCD.LCDSDK.EventHandler
		{
			public void OnSessionUpdate(string accessToken, LCD.User.User user) { }
			public void OnSessionError(LCD.LCDError error) { }
			public void OnSDKWebViewProcess(LCD.LCDSDK.SDKWebViewProcess process) { }
			public void OnRemoteMessage(string message, string extra) { }
		}

		// Steps frames while the server answers on its own threads, for at most the seconds given.
		public static bool RunUntil(Func<bool> condition, int seconds = 10)
		{
			var deadline = DateTime.UtcNow.AddSeconds(seconds);
			while (!EngineLoop.RunUntil(condition, 1) && DateTime.UtcNow < deadline)
			{
				System.Threading.Thread.Sleep(5);
			}
			return condition();
		}

		// What the program prints while the action runs: the SDK stand-ins report there.
		public static string Printed(Action action)
		{
			TextWriter console = Console.Out;
			var printed = new StringWriter();
			Console.SetOut(TextWriter.Synchronized(printed));
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(console);
			}
			return printed.ToString();
		}

		public static Pulse.GameServer.GameServer StartServer()
		{
			if (Environment.GetEnvironmentVariable("PULSE_SERVER") == null)
			{
				// Below the ephemeral range, so no connection of this machine takes the port between tests.
				var probe = new TcpListener(IPAddress.Loopback, new System.Random().Next(20000, 30000));
				probe.Start();
				Environment.SetEnvironmentVariable("PULSE_SERVER", "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/");
				probe.Stop();
			}
			for (int attempt = 0; ; attempt++)
			{
				var server = new Pulse.GameServer.GameServer(AppConfig.GameServerUrl);
				try
				{
					server.Start();
					return server;
				}
				catch (Exception) when (attempt < 20)
				{
					// The previous test's server may still be letting the port go.
					server.Dispose();
					System.Threading.Thread.Sleep(250);
				}
			}
		}

		// A scene's installer run into a container of its own under the app-wide one, as the scene's
		// CompositionRoot runs it; returns the scene's container.
		public static DiContainer InstallScene(DiContainer container, MonoInstaller installer)
		{
			var scene = new DiContainer(container);
			installer.Container = scene;
			installer.InstallBindings();
			return scene;
		}

		// A device the account SDK has never opened a session on, in a new process: the next start is a new player's.
		public static void NewDevice()
		{
			File.Delete(Path.Combine(Application.persistentDataPath, "LCDSession.txt"));
			typeof(LCD.LCDSDK).GetField("accessToken", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
			typeof(BridaFen.Pulse.Domain.App.LCDControllers.LCDController).GetField("CURRENT_USER", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
		}

		// Taps once, when its screen is up (RunUntil asks its condition once more at the end).
		public static bool TapWhen(Func<bool> ready, string tap)
		{
			bool tapped = false;
			return RunUntil(() => tapped || (tapped = ready() && Pulse.Host.Program.Tap(tap)), 60);
		}

		// A new player's start with the host's taps, from the entry scene on a new device: a new game, the
		// first download's smallest choice, and the home screen's welcome dialog closed.
		public static void NewPlayerStart()
		{
			NewDevice();
			Pulse.Host.Program.StartEntryScene();
			Assert.True(TapWhen(() => GameObject.Find("newGameButton") != null, "LoginSceneController.OnStartNewGame"));
			Assert.True(TapWhen(() => UnityEngine.Object.FindObjectOfType<InitialDownloadSceneController>() != null, "MessagePopupController.OnButtonPressed(Minimal)"));
			Assert.True(TapWhen(() => Array.Exists(UnityEngine.Object.FindObjectsOfType<Text>(), t => t.text.StartsWith("Welcome to the Frontier")), "DialogPopupController.Close"));
		}

		// The app-wide container on a fresh engine, loaded as host/ loads it at the app's start: nothing an
		// earlier test left (screens, popups, unanswered requests) reaches the next one. The popup system's
		// container is loaded, as it is long before a player's first popup.
		public static DiContainer Load()
		{
			EngineLoop.Reset();
			Pulse.Host.Program.Load(Path.Combine(Path.GetTempPath(), "pulse-tests-" + Environment.ProcessId));
			RunUntil(() => PopupSystemController.instance.GetComponent<PopupSystemModel>() != null);
			return GlobalCompositionRoot.Instance.Container;
		}

		// Pre-login, the served master data and login, as StartupController runs them; returns the login.
		public static LoginResponse LogIn(DiContainer container)
		{
			if (LCD.LCDSDK.GetAccessToken() == null)
			{
				LCD.LCDSDK.Init(new AccountSession());
			}
			if (!RunUntil(() => LCD.LCDSDK.GetAccessToken() != null))
			{
				throw new InvalidOperationException("no account token");
			}
			PreLoginResponse preLogin = null;
			container.Resolve<ILoginService>().PreLogin<PreLoginResponse>(response => preLogin = response, error => Console.WriteLine("preLogin: " + error));
			RunUntil(() => preLogin != null);
			bool loaded = false;
			container.Resolve<IDataModelService>().LoadMasterDataWithVersion(preLogin.DataVersion, preLogin.DataURL, false, () => loaded = true, null);
			RunUntil(() => loaded);
			LoginResponse login = null;
			container.Resolve<ILoginService>().Login<LoginResponse>(response => login = response);
			RunUntil(() => login != null);
			container.Resolve<IGamerService>().SaveGamer(login);
			container.Resolve<IGamerSyncService>().SaveGamerSync(login);
			return login;
		}

		// The server, and the app-wide container with the server's new gamer logged in, as most tests start.
		public static Pulse.GameServer.GameServer SignedIn(out DiContainer container)
		{
			var server = StartServer();
			try
			{
				container = Load();
				LogIn(container);
				return server;
			}
			catch (Exception)
			{
				server.Dispose();
				throw;
			}
		}

		// The signed-in gamer as the server keeps it.
		public static Pulse.GameServer.GamerState Gamer(Pulse.GameServer.GameServer server)
		{
			return server.Gamers.Get(LCD.LCDSDK.GetAccessToken());
		}

		// Sends a request as the services take it (an answer and an error callback) and steps frames until
		// one of them comes; returns the answer, which must come without an error.
		public static T Answer<T>(Action<Action<T>, Action<IErrors>> request) where T : class
		{
			T response;
			Assert.Null(Request(request, out response));
			return response;
		}

		// The same for a request the server must refuse; returns the error.
		public static IErrors Refused<T>(Action<Action<T>, Action<IErrors>> request) where T : class
		{
			T response;
			IErrors error = Request(request, out response);
			Assert.NotNull(error);
			return error;
		}

		static IErrors Request<T>(Action<Action<T>, Action<IErrors>> request, out T response) where T : class
		{
			T answer = null;
			IErrors error = null;
			bool done = false;
			request(r => { answer = r; done = true; }, e => { error = e; done = true; });
			Assert.True(RunUntil(() => done));
			response = answer;
			return error;
		}

		// Runs the test with the game's PubNub client started, and stops it after, as the app quits.
		public static void WithPubnub(Action test)
		{
			GamePubnub.Start();
			try
			{
				test();
			}
			finally
			{
				GamePubnub.Stop();
			}
		}
	}
}
