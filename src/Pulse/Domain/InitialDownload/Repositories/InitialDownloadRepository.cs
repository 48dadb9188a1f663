/*
 * Preloads the asset bundles needed before first play, in chunks sent one after another to the
 * AssetBundleManager. PreloadRequiredAssets logs the chosen download type to analytics, collects
 * asset descriptors with their Unity types into requiredAssets, works out chunkCount from the
 * configured chunk size, and starts the first chunk. Each chunk's progress is scaled into one
 * overall value from 0 to 1 for the caller. When a chunk reaches 1.0, currentChunk advances and
 * the next chunk loads, until every chunk has run. The chunk position, the range and the caller's
 * callbacks are instance fields read by the chained callbacks.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using BridaFen.Common.Singleton;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Infrastructure.ErrorReporter.Services;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.InitialDownload.Enums;
using BridaFen.Pulse.Domain.KeyValueModule.Constants;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.Pulse.Infrastructure.Services.Analytics;

using UnityEngine;

using ABLib = BridaFen.ABLib;

namespace BridaFen.Pulse.Domain.InitialDownload.Repositories
{
	// Inside the namespace, so that its Tuple (First, Second) is found before System's.
	using BridaFen.Utils;

	public class InitialDownloadRepository : IInitialDownloadRepository
	{
		#region Services

        private IDataModelService _dataModelService;

        private ITutorialService _tutorialService;

        private IStageService _stageService;

        private IStageInfoService _stageInfoService;

        private IKeyValueService _keyValueService;

        private IAnalyticsService _analyticsService;

        private IErrorService _errorService;

        private IErrorReporterService _errorReporterService;

		#endregion

        /// <summary>
        /// Maps each descriptor to the Unity type it is loaded as. The keys act as a set, since
        /// AddAsset skips a descriptor already present, and entries stay across calls.
        /// </summary>
        private Dictionary<AssetDescriptor, Type> requiredAssets = new Dictionary<AssetDescriptor, Type>();
        /// <summary>
        /// The Keys and Values of a Dictionary enumerate in matching order, so index i of this list
        /// and of RequiredAssetsTypes describe the same asset. Both lists are rebuilt on every
        /// read.
        /// </summary>
        private List<AssetDescriptor> RequiredAssets
        {
            get 
            {
                return requiredAssets.Keys.ToList();
            }
        }
        /// <summary>
        /// Slices the descriptors by currentRange, where First is the start index and Second the
        /// count, matching List.GetRange(index, count). The type chunk below uses the same slice,
        /// so the two arrays line up element for element.
        /// </summary>
        private AssetDescriptor[] CurrentAssetsChunk
        {
            get 
            {
                return RequiredAssets.GetRange(currentRange.First, currentRange.Second).ToArray();
            }
        }

        private List<Type> RequiredAssetsTypes
        {
            get 
            {
                return requiredAssets.Values.ToList();
            }
        }
        private Type[] CurrentAssetsTypeChunk
        {
            get
            {
                return RequiredAssetsTypes.GetRange(currentRange.First, currentRange.Second).ToArray();
            }
        }

        private int chunkCount = 0;
        private int currentChunk = 0;
        private float totalProgress = 0;
        private int maxAssetsPerPreloadCall = 0;
        private Tuple<int, int> currentRange;

        private Action<float> onProgressCallback;
        private Action<IErrors> onErrorsCallback;

		public InitialDownloadRepository (IDataModelService dataModelService, ITutorialService tutorialService,
            IStageService stageService, IStageInfoService stageInfoService, IKeyValueService keyValueService, IErrorService errorService,
            IErrorReporterService errorReporterService,
			IAnalyticsService analyticsService)
		{
            this._dataModelService = dataModelService;
            this._tutorialService = tutorialService;
            this._stageService = stageService;
            this._stageInfoService = stageInfoService;
            this._keyValueService = keyValueService;
			this._analyticsService = analyticsService;
            this._errorService = errorService;
            this._errorReporterService = errorReporterService;

            // Read once, at construction. A missing or empty key comes back as 0 from GetIntValue,
            // which PreloadRequiredAssets treats as one chunk holding every asset.
            maxAssetsPerPreloadCall = _keyValueService.GetIntValue(KeyValueKeys.MaxInitialDownloadAssetChunk);
        }
		
		#region IInitialDownloadRepository implementation
        /// <summary>
        /// A Full download takes card art for every character; otherwise only characters named in
        /// the IPlayerData master data are included. The world assets are then added for the same
        /// type.
        /// </summary>
        private void SetupAssetDescriptors(InitialDownloadType type)
        {
            if (type == InitialDownloadType.Full)
            {
                 SetupAllCharacterAssets();
            }
            else
            {
                SetupInitialCharacterAssets();
            }
            SetupInitialWorld(type);
        }          
        private void SetupInitialCharacterAssets()
        {
            Dictionary<long, IPlayerData> initialCharacters = _dataModelService.GetDictionaryMasterDataModel<IPlayerData>();
            // Keeps only entries whose product type is CHARACTER and drops repeated product ids,
            // so a character appearing in several entries is added once.
            List<long> initialCharIds =
                initialCharacters.Values.Where(pd => pd.ProductTypeEnum == BankConstants.ProductType.CHARACTER).Select(pd => pd.ProductId).Distinct().ToList();

            foreach(long charId in initialCharIds)
            {
                 SetupDescriptorsForCard(charId);
            }
        }
        private void SetupAllCharacterAssets()
        {
            List<ICharacter> characters = _dataModelService.GetDictionaryMasterDataModel<ICharacter>().Values.ToList();
            for (int i = 0; i < characters.Count; i++)
            {
                 SetupDescriptorsForCard(characters[i].Id);
            }
        }
        /// <summary>
        /// Each card contributes two Texture2D descriptors, one from the high resolution bundle and
        /// one from the low.
        /// </summary>
        private void SetupDescriptorsForCard(long charId)
        {
              SetupDescriptorForHighRezCard(charId);
              SetupDescriptorForLowRezCard(charId);
        }
        private void SetupDescriptorForHighRezCard(long charId)
        {
            AssetDescriptor descriptor = new AssetDescriptor
            (
                AssetPath.GetCharacterAssetBundleName(charId, CharacterConstants.CardResolution.High_Res),
                "high_res_ab",
                string.Empty
            );
            AddAsset(descriptor, typeof(UnityEngine.Texture2D));
        }
        private void SetupDescriptorForLowRezCard(long charId)
        {
            AssetDescriptor descriptor = new AssetDescriptor
            (
                AssetPath.GetCharacterAssetBundleName(charId, CharacterConstants.CardResolution.Low_Res),
                "low_res_ab",
                string.Empty
            );
            AddAsset(descriptor, typeof(UnityEngine.Texture2D));
        }
        /// <summary>
        /// The first tutorial stage always supplies the world and region prefabs. A Full download
        /// also adds the cards of every wave in each tutorial stage, read at the tutorial
        /// difficulty.
        /// </summary>
        private void SetupInitialWorld(InitialDownloadType type)
        {
            List<IStage> tutorialStages = _tutorialService.TutorialStages;
            IStage firstStage = tutorialStages.FirstOrDefault();
            SetupStageAssets(firstStage);
            if(type == InitialDownloadType.Full)
            {
                 foreach(IStage stage in tutorialStages)
                 {
                    SetupStageWaveCardAssets(stage);
                 }
            }
        }
        private void SetupStageAssets(IStage stage)
        {
            SetupWorldAssets(stage.WorldId);
            SetupRegionAssets(stage.RegionId);
        }
        private void SetupWorldAssets(long worldId)
        {
            SetupDescriptorForWorld(worldId);
        }
        private void SetupRegionAssets(long regionId)
        {
            SetupDescriptorForRegionNode(regionId);
            SetupDescriptorForStageMap (regionId);
        }
        private void SetupDescriptorForWorld(long worldId)
        {
            AssetDescriptor descriptor = new AssetDescriptor
            (
                AssetPath.GetWorldPrefabBundleName(worldId),
                AssetPath.GetWorldPrefabAssetName(worldId),
                string.Empty
            );
            AddAsset(descriptor, typeof(UnityEngine.GameObject));
        }
        private void SetupDescriptorForRegionNode(long regionId)
        {
            AssetDescriptor descriptor = new AssetDescriptor
            (
                AssetPath.GetRegionNodePrefabBundleName(regionId),
                AssetPath.GetRegionNodePrefabAssetName(regionId),
                string.Empty
            );
            AddAsset(descriptor, typeof(UnityEngine.GameObject));
        }
        private void SetupDescriptorForStageMap(long regionId)
        {
            AssetDescriptor descriptor = new AssetDescriptor
            (
                AssetPath.GetStageMapPrefabBundleName(regionId),
                AssetPath.GetStageMapPrefabAssetName(regionId),
                string.Empty
            );
            AddAsset(descriptor, typeof(UnityEngine.GameObject));
        }
        private void SetupStageWaveCardAssets(IStage stage)
        {
            IStageInfo stageInfo = _stageService.GetStageInfo(stage.Id, TutorialModule.Constants.TutorialConstants.TutorialDifficulty);
            List<IStageWaves> waves = _stageInfoService.GetWaves(stageInfo);
            for (int i = 0; i < waves.Count; i++)
            {
                SetupDescriptorsForCard(waves[i].CardId);
            }            
        }
        /// <summary>
        /// Uses ContainsKey under AssetDescriptor's equality. A card reached both from player data
        /// and from a tutorial wave is therefore stored once and keeps the type it was first given.
        /// </summary>
        private void AddAsset(AssetDescriptor descriptor, Type type)
        {
            if (!requiredAssets.ContainsKey(descriptor))
            {
                requiredAssets.Add(descriptor, type);
            }
        }

		/// <summary>
		/// To build a dictionary for reporting the init download selection in analytics
		/// </summary>
		private Dictionary<string, object> InitialDownloadSelectionEventData(InitialDownloadType type)
		{
			Dictionary<string, object> eventData = new Dictionary<string, object> ();
			eventData.Add ("dl_size", type.ToString());
			return eventData;
		}

		public void PreloadRequiredAssets(InitialDownloadType type, Action<float> onProgress, Action<IErrors> onErrors)
        {
            // Analytics is sent before any descriptor is set up, so the selection is logged even
            // when no assets turn out to be needed.
            _analyticsService.SendAnalytics("COREGAME", "INITIALDOWNLOADSELECTION", InitialDownloadSelectionEventData(type));
            
            SetupAssetDescriptors(type);
            this.onProgressCallback = onProgress;
            this.onErrorsCallback = onErrors;
            
            List<AssetDescriptor> allAssets = RequiredAssets;
            
            // With no assets and a progress callback set, the caller is told at 1.0 that the
            // download is complete, and no bundle request is made.
            if (allAssets.IsNullOrEmpty() && onProgressCallback != null)
            {
                onProgressCallback(1.0f);
                return;
            }
            
            int count = allAssets.Count;
            
            // A chunk size of 0 becomes the asset count, which gives a single chunk; the new value
            // stays in the field for later calls.
            if (maxAssetsPerPreloadCall == 0)
            {
               maxAssetsPerPreloadCall = count;
            }
            // This is ceiling division. For example, 10 assets with a chunk size of 4 give 10 / 4
            // = 2, plus one for the remainder of 2, so 3 chunks.
            chunkCount = count / maxAssetsPerPreloadCall;
            if (count % maxAssetsPerPreloadCall != 0)
            {
                chunkCount++;
            }

            // Progress and position restart at zero before the first chunk. That chunk runs
            // HandleChunkComplete when done, which keeps the chain going.
            totalProgress = 0;
            currentChunk = 0;
            PreloadRequiredChunck(HandleChunkComplete);
        }
        /// <summary>
        /// Turns currentChunk into a (start, count) pair. With 10 assets and a chunk size of 4,
        /// chunk 0 is (0, 4) and chunk 1 is (4, 4). Chunk 2 starts at 8, where 8 + 4 passes the
        /// end, so its size is 10 % 4 = 2, giving (8, 2).
        /// </summary>
        private void ConfigureCurrentRange()
        {
            List<AssetDescriptor> allAssets = RequiredAssets;
            int count = allAssets.Count;
            // Past the last chunk, the range is (0, 0), which PreloadRequiredChunck reads as
            // nothing left to load.
            if (currentChunk >= chunkCount)
            {
                currentRange = new Tuple<int, int>(0, 0);
                return;
            }

            int start = currentChunk * maxAssetsPerPreloadCall;
            if (start > count)
            {
                currentRange = new Tuple<int, int>(0, 0);
                return;
            }
            int size = maxAssetsPerPreloadCall;
            int nextStart = start + size;
            if (nextStart >= count)
            {
                 size = count % maxAssetsPerPreloadCall;
                // When the count divides evenly, the remainder is 0, so the last chunk takes a
                // full chunk size; 8 assets in chunks of 4 give (4, 4) for chunk 1.
                if (size == 0)
                {
                    size = maxAssetsPerPreloadCall;
                }
            }
            currentRange = new Tuple<int, int>(start, size);
        }
        private void PreloadRequiredChunck(Action onChunckComplete)
        {
            ConfigureCurrentRange();
            // A zero count ends the chain without calling the bundle manager.
            if (currentRange.Second == 0)
            {
                return;
            }
             Singleton<AssetBundleManager>.instance.PreloadAssets(CurrentAssetsChunk, CurrentAssetsTypeChunk, ABLib.AssetBundlePriorityType.High,
                (float progress) =>
                {
                    // Each chunk fills an equal share of the whole. With 3 chunks, chunk 1 at
                    // progress 0.5 reports 0.5 / 3 + 1 / 3 = 0.5.
                    totalProgress = progress / chunkCount + (currentChunk * (1.0f/chunkCount));
                    if (onProgressCallback != null)
                    {
                        onProgressCallback(totalProgress);
                    }
                    // Only progress at or above 1.0 moves on to the next chunk; partial updates
                    // only report progress.
                    if (progress >= 1.0f)
                    {
                        onChunckComplete();
                    }
                },
                (Exception[] exceptions) =>
                {
                    if (exceptions.IsNullOrEmpty())
                    {
                        return;
                    }
                    // Null exceptions and those with empty text are dropped, and when none remain
                    // nothing is reported.
                    var exceptionList = exceptions.Where((e) => { return e != null && !string.IsNullOrEmpty(e.ToString()); });
                    if(exceptionList.IsNullOrEmpty())
                    {
                        return;
                    }
                    // The filtered exceptions go to the error reporter first. If an error callback
                    // is set, it then receives a debug error fetched from the error service by
                    // code.
                    _errorReporterService.ReportHandledException(exceptionList.ToArray());
                    if(onErrorsCallback != null)
                    {
                        IErrors error = this._errorService.GetDebugErrorByCode(555);
                        error.Name = exceptions.ToString();
                        onErrorsCallback(error);
                    }
                }
            );
        }
        /// <summary>
        /// Advances to the next chunk and starts it with this same method as the completion
        /// handler, so chunks load strictly one after another until currentChunk reaches
        /// chunkCount.
        /// </summary>
        private void HandleChunkComplete()
        {
            currentChunk++;
            if (currentChunk < chunkCount)
            {
                PreloadRequiredChunck(HandleChunkComplete);
            }
        }
        #endregion
    }
}
