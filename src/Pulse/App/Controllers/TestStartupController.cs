/*
 * Implements IStartupController by building pre-login and login responses from the
 * ITestResponsesData passed to SetDataObject. It saves those responses through the same services
 * the full flow uses and calls each callback at once. Pre-login loads master data for the
 * response's data version with useLocal set, and success starts asset bundle installation and
 * localization. PostLogin waits only for the asset bundle manager. SetDataObject must run before
 * PreLogin or Login, since both read the test response data.
 */
using System;
using Zenject;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.BattleTestModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.ThreadExecutionModule;
using BridaFen.Common.Singleton;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Pulse.Domain.AssetBundles;
using BridaFen.UnityTraceLogger;
using UnityEngine;
using System.Collections;
using BridaFen.Pulse.Domain.App.LCDControllers;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.Pulse.Domain.LoginModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.BankModule.Services;

namespace BridaFen.Pulse.App.Controllers
{
    public class TestStartupController : IStartupController
    {
        [Inject]
        private IGamerService _gamerService;
        [Inject]
        private IGamerSyncService _gamerSyncService;
        [Inject]
        private IBattleTestService _battleTestService;
        [Inject]
        private IDataModelService _dataModelService;
        [Inject]
        private ILocalizationService _localizationService;
        [Inject]
        private CoroutineFactory _routineRunner;
        [Inject]
        private IKeyValueService _keyValueService;

        private Action startupReadyCallback;

        private const string ASSET_VERSION_KEY = "asset_version";
        private ITestResponsesData testResponsesData;

        public bool FirstTimeUser { get { return false; } }

        /// <summary>
        /// Both arguments are ignored, so onInit is never called, and nothing in this class invokes
        /// OnLCDInit.
        /// </summary>
        public void Initialize(bool isFirstTime, Action onInit)
        {
            UnityEngine.Application.targetFrameRate = 30;
            SetFrameRate();
            SetTrace();
            SetupLCD();
        }

        public void SetDataObject(object dataObject)
        {
            // A data object of any other type leaves testResponsesData null.
            testResponsesData = dataObject as ITestResponsesData;
        }

        public void Restart (Action onComplete)
        {
        }

        public void RefreshLCDToken(Action onComplete)
        {
        }

        public void SetFrameRate()
        {
            UnityEngine.Application.targetFrameRate = 30;
        }

        public void SetTrace()
        {
            System.Diagnostics.Trace.AutoFlush = true;
            UnityTraceListenerInstaller.Install(LogLevelType.Debug | LogLevelType.Info | LogLevelType.Warning | LogLevelType.Error, null, "[{0}] {1}");
        }

        #region Lcd

        public Action OnLCDInit { get; set; }

        public void SetupLCD()
        {
        }

        public void LoadAccount(Action <bool> onComplete, Action<LCD.LCDError> onError)
        {
        }

        public void PostLCDSequence(string token)
        {
            
        }

        public void LCDError(string msg)
        {
            
        }
        #endregion
        #region Flows
        public void PreLogin (Action<bool> callback)
        {
            var preLoginResponse = testResponsesData.CreateResponseWithType<PreLoginResponse>();
            // The callback receives true as soon as OnPreLogin returns, whether or not the master
            // data load has completed by then.
            OnPreLogin(preLoginResponse);
            if (callback != null)
            {
                callback(true);
            }
        }

        private void OnPreLogin(PreLoginResponse result)
        {
            // An empty URL is passed with useLocal set, and both outcomes go to this class's own
            // load handlers.
            _dataModelService.LoadMasterDataWithVersion (result.DataVersion, String.Empty, useLocal: true, OnSuccess: OnMasterDataLoadSuccess, OnError: OnMasterDataLoadError);
        }

        public void OnMasterDataLoadSuccess()
        {
            LoadAssetBundles();
            LoadLocalization();
        }

        public void OnMasterDataLoadError()
        {
            
        }

        public void Login (Action callback)
        {
            var loginResponse = testResponsesData.CreateResponseWithType<LoginResponse>();
            // The callback runs right after the gamer data is saved.
            OnLogin(loginResponse);
            if (callback != null)
            {
                callback();
            }
        }

        private void OnLogin(LoginResponse result)
        {
            _gamerService.SaveGamer(result);
            _gamerSyncService.SaveGamerSync(result);
        }

        public void PostLogin (Action startupReadyCallback)
        {
            this.startupReadyCallback = startupReadyCallback;
            _routineRunner.StartCoroutine(CheckStartupReady());
        }

        /// <summary>
        /// Unlike the full startup, only asset bundle readiness is checked here, once at the end of
        /// each frame.
        /// </summary>
        private IEnumerator CheckStartupReady() {
            while (!AssetBundleManager.instance.Initialized)
            {
                yield return new WaitForEndOfFrame();
            }

            if (startupReadyCallback != null) {
                startupReadyCallback();
            }
        }
        #endregion
        #region AssetBundles

        public void LoadAssetBundles()
        {
            AssetBundlesInstaller installer = new AssetBundlesInstaller();
            int assetVersion = 0;
            // With local assets the version stays 0. Otherwise it is parsed from the key-value
            // store, and a missing or non-numeric value also gives 0, because TryParse sets its
            // out value to 0 on failure.
            if (!AppConfig.UseLocalAssets)
            {
                int.TryParse(_keyValueService.GetStringValue(ASSET_VERSION_KEY), out assetVersion);
            }
            installer.Initialize(assetVersion, OnAssetBundlesInstallSuccess, OnAssetBundlesInstallError);
        }

        public void OnAssetBundlesInstallSuccess ()
        {
		}

        public void OnAssetBundlesInstallError (Exception e)
        {

        }

        #endregion
        #region Localization

        public void LoadLocalization()
        {
            _localizationService.Initialize();
        }
        #endregion
    }
}
