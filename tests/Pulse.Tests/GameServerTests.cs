using System;
using System.Net;
using System.Net.Sockets;
using BridaFen.ABLib;
using BridaFen.BridaFenLocalization;
using BridaFen.Common.Singleton;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Pulse.Domain.AssetBundles;
using BridaFen.Pulse.Domain.BankModule.Repositories;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Factories;
using BridaFen.Pulse.Domain.ErrorModule.Repositories;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Factories;
using BridaFen.Pulse.Domain.LCDModule.Repositories;
using BridaFen.Pulse.Domain.LCDModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Handler;
using BridaFen.Pulse.Domain.LocalizationModule.Repositories;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.LoginModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Repositories;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Infrastructure.Services.ServerThreadPoolModule;
using BridaFen.Supernova.Client;
using UnityEngine;
using Xunit;
using Zenject;

namespace Pulse.Tests
{
	public class GameServerTests
	{
		class AccountSession : LCD.LCDSDK.EventHandler
		{
			public void OnSessionUpdate(string accessToken, LCD.User.User user) { }
			public void OnSessionError(LCD.LCDError error) { }
			public void OnSDKWebViewProcess(LCD.LCDSDK.SDKWebViewProcess process) { }
			public void OnRemoteMessage(string message, string extra) { }
		}

		// Steps frames while the server answers on its own threads, for at most ten seconds.
		static bool RunUntil(Func<bool> condition)
		{
			var deadline = DateTime.UtcNow.AddSeconds(10);
			while (!EngineLoop.RunUntil(condition, 1) && DateTime.UtcNow < deadline)
			{
				System.Threading.Thread.Sleep(5);
			}
			return condition();
		}

		static Pulse.GameServer.GameServer StartServer()
		{
			if (Environment.GetEnvironmentVariable("PULSE_SERVER") == null)
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				Environment.SetEnvironmentVariable("PULSE_SERVER", "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/");
				probe.Stop();
			}
			var server = new Pulse.GameServer.GameServer(AppConfig.GameServerUrl);
			server.Start();
			return server;
		}

		[Fact]
		public void TheAssetBundleManagerInitializesFromTheServedBundlesAndLoadsACard()
		{
			using (var server = StartServer())
			{
				Exception error = null;
				bool done = false;
				new AssetBundlesInstaller().Initialize(Pulse.GameServer.MasterDataBuilder.AssetVersion, () => done = true, e => { error = e; done = true; });
				Assert.True(RunUntil(() => done));
				Assert.Null(error);

				GameObject card = null;
				Singleton<AssetBundleManager>.instance.InstantiateAsset<GameObject>(new AssetDescriptor(AssetPath.GetCharacterAssetBundleName(1001, CharacterConstants.CardResolution.Low_Res), AssetPath.lowResCharacterFile, string.Empty), AssetBundlePriorityType.High, null, (e, o) => card = o);
				Assert.True(RunUntil(() => card != null));
			}
		}

		[Fact]
		public void PreLoginLoadsTheServedMasterDataAndLoginGivesTheNewGamer()
		{
			using (var server = StartServer())
			{
				// The app-wide bindings the start chain resolves, as GlobalServiceInstaller and GamerModuleInstaller make them.
				var container = new DiContainer();
				foreach (var installer in new MonoInstaller[] { new GameObject().AddComponent<DataModelInstaller>(), new GameObject().AddComponent<LoginServiceInstaller>(), new GameObject().AddComponent<KeyValueInstaller>(), new GameObject().AddComponent<TimeModuleInstaller>(), new GameObject().AddComponent<ThreadExecutionModuleInstaller>(), new GameObject().AddComponent<BridaFen.Pulse.App.Installers.LocalStorageModule.LocalStorageModuleInstaller>(), new GameObject().AddComponent<ErrorReporterModuleInstaller>() })
				{
					installer.Container = container;
					installer.InstallBindings();
				}
				container.Bind<ILCDRepository>().ToSingle<LCDRepository>();
				container.Bind<ILCDService>().ToSingle<LCDService>();
				container.Bind<IPulseLocalizationRepository>().ToSingle<PulseLocalizationRepository>();
				container.Bind<IBridaFenLocalizationHandler>().ToSingle<PulseLocalizationHandler>();
				container.Bind<IBridaFenLocalizationRepository>().ToSingle<BridaFenLocalizationRepository>();
				container.Bind<IBridaFenLocalizationLanguageStorageRepository>().ToSingle<BridaFenLocalizationLanguageStorageRepository>();
				container.Bind<IBridaFenLocalizationService>().ToSingle<BridaFenLocalizationService>();
				container.Bind<ILocalizationService>().ToSingle<LocalizationService>();
				container.Bind<INetworkService>().ToSingle<NetworkService>();
				container.Bind<IServerThreadPoolService>().ToSingle<ServerThreadPoolService>();
				var communication = container.Bind<IServerCommunicationService>();
				communication.GetType().GetMethod("ToSingle").MakeGenericMethod(typeof(IServerCommunicationService).Assembly.GetType("BridaFen.Pulse.Domain.Network.Services.ServerCommunicationService")).Invoke(communication, null);
				container.Bind<ISupernovaService>().ToSingleInstance(new SupernovaService(AppConfig.GameServerHost, AppConfig.clientVersion));
				container.Bind<IErrorFactory>().ToSingle<ErrorFactory>();
				container.Bind<IErrorRepository>().ToSingle<ErrorRepository>();
				container.Bind<IErrorService>().ToSingle<ErrorService>();
				container.Bind<IBankRepository>().ToSingle<BankRepository>();
				container.Bind<IBankService>().ToSingle<BankService>();
				container.Bind<IGamerRequestFactory>().ToSingle<GamerRequestFactory>();
				container.Bind<IGamerRepository>().ToSingle<GamerRepository>();
				container.Bind<IGamerService>().ToSingle<GamerService>();
				LCD.LCDSDK.Init(new AccountSession());
				Assert.True(RunUntil(() => LCD.LCDSDK.GetAccessToken() != null));

				PreLoginResponse preLogin = null;
				container.Resolve<ILoginService>().PreLogin<PreLoginResponse>(response => preLogin = response, error => Console.WriteLine("preLogin: " + error));
				Assert.True(RunUntil(() => preLogin != null));
				Assert.False(preLogin.ActiveUser);

				bool loaded = false;
				var dataModel = container.Resolve<IDataModelService>();
				dataModel.LoadMasterDataWithVersion(preLogin.DataVersion, preLogin.DataURL, false, () => loaded = true, null);
				Assert.True(RunUntil(() => loaded));
				Assert.Equal("Ayla", dataModel.GetMasterDataModelEntryById<ICharacter>(1001).Name);

				LoginResponse login = null;
				container.Resolve<ILoginService>().Login<LoginResponse>(response => login = response);
				Assert.True(RunUntil(() => login != null));
				var gamers = container.Resolve<IGamerService>();
				gamers.SaveGamer(login);
				Assert.Equal(5, gamers.GetCurrentGamer().Characters.Count);
				Assert.Equal(3, gamers.GetCurrentGamerDeckWithIndex(0).NonEmptyCardsCount);
			}
		}
	}
}
