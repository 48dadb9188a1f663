using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Pulse.Domain.AssetBundles;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Network.Services;

using System;
using System.Collections;
using System.IO;

using UnityEngine;
using Zenject;
using Singleton = BridaFen.Common.Singleton;

namespace BridaFen.Pulse.App.PulseDataModelUpdaterModule.Services
{
	/// <summary>
	/// Pulse data model updater service.
	/// This script need to be attached TO the "DataModelUpdater" object which exist in the Bootstrap scene.
	/// </summary>
	public class PulseDataModelUpdaterService : MonoBehaviour
	{
		private const string LOCAL_DATA_VERSION_KEY = "localDataVersion";

		[Inject]
		private IDataModelService _dataModelService;
		[Inject]
		private IKeyValueService _keyValueService;
		[Inject]
		private ILocalStorageService _localStorageService;
		[Inject]
		private ILocalizationService _localizationService;
		[Inject]
		private IServerCommunicationService _serverCommunicationService;

		private Action onSuccessCallback;
		private Action onAssetBundleSuccessCallback;
		private Action onErrorCallback;

		AssetBundlesInstaller aBI;

		/// <summary>
		/// The installer is created in Start, so loads that lead to an asset bundle install must
		/// not begin before Start has run.
		/// </summary>
		void Start()
		{
			this.aBI = new AssetBundlesInstaller();
		}

		/// <summary>
		/// Load the embedded datamodel.
		/// This datamodel is store together with the application.
		/// </summary>
		/// <param name="onSuccessCallback">On success callback.</param>
		/// <param name="onErrorCallback">On error callback.</param>
		public void LoadEmbeddedDataModel( Action onSuccessCallback = null, Action onErrorCallback = null )
		{
			// Version -1 with an empty URL selects the embedded data model branch in
			// LoadDataModelCoroutine.
			StartCoroutine( this.LoadDataModelCoroutine( -1, string.Empty, onSuccessCallback, onErrorCallback ) );
		}

		/// <summary>
		/// Load datamodel downloaded from server.
		/// </summary>
		/// <param name="dataVersion">Data version.</param>
		/// <param name="url">URL of datamodel file.</param>
		/// <param name="onSuccessCallback">On success callback.</param>
		/// <param name="onErrorCallback">On error callback.</param>
		public void LoadDataModel( int dataVersion, string url, Action onSuccessCallback = null, Action onErrorCallback = null )
		{
			StartCoroutine( this.LoadDataModelCoroutine( dataVersion, url, onSuccessCallback, onErrorCallback ) );
		}

		/// <summary>
		/// Success is reported only after the asset bundles install, not when the master data
		/// loads.
		/// </summary>
		public void LoadDataModelAndWaitForAssetBundle( int dataVersion, string url, Action onSuccessCallback = null, Action onErrorCallback = null )
		{
			this.onAssetBundleSuccessCallback = onSuccessCallback;
			StartCoroutine( this.LoadDataModelCoroutine( dataVersion, url, null, onErrorCallback ) );
		}

		/// <summary>
		/// Loads the datamodel.
		/// </summary>
		/// <returns>The datamodel coroutine.</returns>
		/// <param name="dataVersion">Data version.</param>
		/// <param name="url">URL.</param>
		/// <param name="onSuccessCallback">On success callback.</param>
		/// <param name="onErrorCallback">On error callback.</param>
		IEnumerator LoadDataModelCoroutine( int dataVersion, string url, Action onSuccessCallback = null, Action onErrorCallback = null )
		{
			// The callbacks are stored in fields, so a second concurrent load replaces the
			// callbacks of the first.
			this.onSuccessCallback = onSuccessCallback;
			this.onErrorCallback = onErrorCallback;

			// With local master data, or with version -1, the embedded file is loaded and the
			// asset bundle step is skipped.
			if( !AppConfig.UseLocalMasterData && dataVersion != -1 )
			{
				this._serverCommunicationService.SetMasterDataVersion( dataVersion );

				// A cached file for this exact version is reused; otherwise every cached version
				// is deleted before downloading.
				byte[] previousDownloadedDataModel = this.GetDownloadedDatamodelForVersion( dataVersion );

				if( previousDownloadedDataModel != null )
				{
					this._dataModelService.LoadMasterDataWithContents( dataVersion, previousDownloadedDataModel, this.OnMasterDataLoadSuccess, this.OnMasterDataLoadError );
					yield return new WaitForEndOfFrame();
				}
				else
				{
					this.DeleteAllPreviousStoredDatamodels();
					this._dataModelService.LoadMasterDataWithVersion( dataVersion, url, AppConfig.UseLocalMasterData, this.OnMasterDataLoadSuccess, this.OnMasterDataLoadError );
					yield return new WaitForEndOfFrame();
				}
			}
			else
			{
				// The embedded path goes straight to AfterMasterDataLoadSuccess, so asset bundles
				// are not loaded.
				yield return StartCoroutine( this.LoadEmbeddedDataModelCoroutine( this.AfterMasterDataLoadSuccess, this.OnMasterDataLoadError ) );
			}
		}

		IEnumerator LoadEmbeddedDataModelCoroutine( Action onSuccessCallback = null, Action onErrorCallback = null )
		{
			byte[] result = null;

			var www = new WWW( MasterDataConstants.LocalMasterdataPath );
			yield return www;

			result = www.bytes;
			this._dataModelService.LoadMasterDataWithContents( -1, result, onSuccessCallback, onErrorCallback );
		}

		public void OnMasterDataLoadSuccess()
		{
			if( AppConfig.UseLocalAssets )
			{
				this.LoadLocaLAssetBundles();
			}
			else
			{
				// The asset version is read from key-value data, which is available only after the
				// master data has loaded.
				int assetVersion = this._keyValueService.GetIntValue( "asset_version" );
				this.LoadAssetBundles( assetVersion );
			}
			// The main success callback fires right away, before the asset bundle install
			// completes.
			this.AfterMasterDataLoadSuccess();
		}

		public void AfterMasterDataLoadSuccess()
		{
			// Localization is initialized before any success callback runs.
			this._localizationService.Initialize();
			if( this.onSuccessCallback != null )
				this.onSuccessCallback();
		}

		void OnMasterDataLoadError()
		{
			if( this.onErrorCallback != null )
				this.onErrorCallback();
		}

		void LoadLocaLAssetBundles()
		{
			//Always dispose before initializing, so bundles will be completely reloaded.
			Singleton.Singleton<AssetBundleManager>.instance.Dispose();

			this.aBI.Initialize( 0, OnAssetBundlesInstallSuccess, OnAssetBundlesInstallError );
		}

		void LoadAssetBundles( int assetsVersion )
		{
			//Always dispose before initializing, so bundles will be completely reloaded.
			Singleton.Singleton<AssetBundleManager>.instance.Dispose();

			this.aBI.Initialize( assetsVersion, OnAssetBundlesInstallSuccess, OnAssetBundlesInstallError );
		}

		void OnAssetBundlesInstallSuccess()
		{
			if( this.onAssetBundleSuccessCallback != null )
				this.onAssetBundleSuccessCallback();
		}

		/// <summary>
		/// A bundle install error calls the same error callback as a master data load error; the
		/// exception itself is not passed on.
		/// </summary>
		void OnAssetBundlesInstallError( Exception e )
		{
			if( this.onErrorCallback != null )
				this.onErrorCallback();
		}

		/// <summary>
		/// Deletes all previous stored datamodels from the local storage
		/// </summary>
		void DeleteAllPreviousStoredDatamodels()
		{
			// Only files that match client_master_* in the persistent data path are removed.
			string[] files = Directory.GetFiles( AppConfig.ApplicationPersistentDataPath, "client_master_*" );

			for( int i = 0; i < files.Length; i++ )
			{
				this._localStorageService.DeleteFile( files[i] );
			}
		}

		/// <summary>
		/// Gets the downloaded datamodel for a specific version if it exists in the local storage
		/// </summary>
		/// <returns>The downloaded datamodel for version or null if the data model of the specified version doesn't exist in the local storage</returns>
		/// <param name="masterDataVersion">The version of the data model</param>
		byte[] GetDownloadedDatamodelForVersion( int masterDataVersion )
		{
			// A null result means no cached file exists for this version.
			byte[] bytes = this._localStorageService.GetFile( MasterDataConstants.GetDownloadMasterDataPathForVersion( masterDataVersion ) );
			return bytes;
		}
	}
}
