/*
 * Holds the world-map navigation state and turns it into service queries and asset names. The
 * current world and map state are read lazily from local storage and saved back only when they
 * change; difficulty, stage and camera values live in memory only. Region and stage lookups go
 * through the region and stage services using CurrentWorld and CurrentDifficulty. Changing either
 * one therefore changes what CurrentRegion, CurrentStage and the furthest-unlocked checks return.
 * Per-region difficulty choices are stored under a key built from the region id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.RegionModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule.Services;
using UnityEngine;

namespace BridaFen.Pulse.App.Repositories
{
    public class WorldMapRepository : IWorldMapRepository
    {
        /// <summary>
        /// The world and state keys are used as fixed storage keys; only the difficulty key is a
        /// format string.
        /// </summary>
        private const string kSavedWorldKeyFormat = "current_world";
        private const string kSavedStateKeyFormat = "current_world_map_state";
        private const string kSavedDifficultyKeyFormat = "region_{0}_difficulty";

        /// <summary>
        /// -1 means the world has not yet been read from storage; the first CurrentWorld read
        /// replaces it.
        /// </summary>
        private long _currentWorld = -1;
        private long _currentDifficulty = 1;
        private WorldMapState _currentState;
        private GamerStage _currentStage;
        private bool _noRegionMap = false;
        private bool _transitionedToStageMap;

        private IRegionService _regionService;
        private IStageService _stageService;
        private IGamerService _gamerService;
        private ILocalStorageService _localStorageService;

        /// <summary>
        /// Starts as a no-op delegate, so an invocation list exists even with no subscribers.
        /// </summary>
        private HandleDifficultyChangedDelegate _onDifficultyChanged = (long _) => { };

        private float _stageFov = new float();

        public WorldMapRepository(IRegionService regionService, IStageService stageService, IGamerService gamerService, ILocalStorageService localStorageService)
        {
            this._regionService = regionService;
            this._stageService = stageService;
            this._gamerService = gamerService;
            this._localStorageService = localStorageService;
        }

        public event HandleDifficultyChangedDelegate OnDifficultyChanged
        {
            add { _onDifficultyChanged += value; }
            remove { _onDifficultyChanged -= value; }
        }

        /// <summary>
        /// Asset names come from AssetPath using CurrentWorld, so the first read may load the world
        /// from storage.
        /// </summary>
        public string CurrentWorldBundleName
        {
            get
            {
                return AssetPath.GetWorldPrefabBundleName(CurrentWorld);
            }
        }

        public string CurrentWorldAssetName
        {
            get
            {
                return AssetPath.GetWorldPrefabAssetName(CurrentWorld);
            }
        }

        private long GetSavedLong(string key, string defaultVal)
        {
            // long.Parse throws a FormatException when the stored text is not a whole number, and
            // an OverflowException when it is out of the long range.
            return long.Parse(_localStorageService.GetString(key, defaultVal));
        }

        public long CurrentWorld
        {
            get
            {
                if (_currentWorld == -1)
                {
                    // Defaults to world 1 when nothing is stored; the value is cached after the
                    // first read.
                    _currentWorld = GetSavedLong(kSavedWorldKeyFormat, "1");
                }
                return _currentWorld;
            }
            set
            {
                // Storage is written only when the value changes, so setting the same world again
                // does not save.
                if (_currentWorld != value)
                {
                    _currentWorld = value;
                    _localStorageService.Save(kSavedWorldKeyFormat, _currentWorld.ToString());
                }
            }
        }

        public long CurrentDifficulty
        {
            get
            {
                return _currentDifficulty;
            }
            set
            {
                // Listeners fire on every set, even when the value is unchanged; the difficulty
                // itself is not persisted.
                _currentDifficulty = value;
                if(_onDifficultyChanged != null)
                {
                    _onDifficultyChanged(_currentDifficulty);
                }
            }
        }

        public WorldMapState CurrentState
        {
            get
            {
                // The enum's default value also serves as the not-loaded marker, so if the stored
                // state is that default value, storage is read again on every access. With nothing
                // stored, the text RegionMap is parsed, and Enum.Parse throws an ArgumentException
                // for a name the enum lacks.
                if (_currentState == default(WorldMapState))
                {
                    _currentState = (WorldMapState)Enum.Parse(typeof(WorldMapState), _localStorageService.GetString(kSavedStateKeyFormat, "RegionMap"));
                }
                return _currentState;
            }
            set
            {
                if(_currentState != value)
                {
                    _currentState = value;
                    _localStorageService.Save(kSavedStateKeyFormat, _currentState.ToString());
                }
            }
        }

        public bool noRegionMap
        {
            get
            {
                // Derived from the world alone: world 1 gives false and any other world id gives
                // true.
                return CurrentWorld != 1;
            }
            set { }
        }

        public bool transitionedToStageMap
        {
            get
            {
                return _transitionedToStageMap;
            }
            set
            {
                _transitionedToStageMap = value;
            }
        }

        public List<BridaFen.Pulse.Domain.GamerModule.IGamerRegion> CurrentRegions
        {
            get
            {
                // The region service is queried with the current world and a second argument of 1.
                return this._regionService.GetRegionsForAWorld((int)CurrentWorld, 1).ToList();
            }
        }

        public GamerRegion CurrentRegion
        {
            get
            {
                return _regionService.GetCurrentRegion(CurrentWorld, 1);
            }
            set
            {
                _regionService.SetCurrentRegion(value);
            }
        }

        public GamerStage CurrentStage
        {
            get
            {
                // A stored stage is replaced on every read by the entry with the same StageId from
                // the current region at CurrentDifficulty. If no stage matches, or the match is
                // not a GamerStage, the field becomes null and stays null until it is set again.
                if (_currentStage != null)
                {
                    _currentStage = _stageService.GetStagesForRegion(CurrentRegion.RegionId, CurrentDifficulty).FirstOrDefault((BridaFen.Pulse.Domain.GamerModule.IGamerStage gs) => { return gs.StageId == _currentStage.StageId; }) as GamerStage;
                }
                return _currentStage;
            }
            set
            {
                _currentStage = value;
            }
        }


        public string GetRegionNodeBundleName(long regionId)
        {
            return AssetPath.GetRegionNodePrefabBundleName(regionId);
        }

        public string GetRegionNodeAssetName(long regionId)
        {
            return AssetPath.GetRegionNodePrefabAssetName(regionId);
        }

        public string GetRegionNodeIconBundleName(long regionId)
        {
            return AssetPath.GetRegionIconBundleName(regionId); 
        }

        public string GetRegionNodeIconAssetName()
        {
            // The same icon asset name is returned for every region; only the bundle name depends
            // on the region id.
            return "Region_Icon_ab";
        }

        public string GetStageMapBundleName(long regionId)
        {
            return AssetPath.GetStageMapPrefabBundleName(regionId);
        }

        public string GetStageMapAssetName(long regionId)
        {
            return AssetPath.GetStageMapPrefabAssetName(regionId);
        }

        public bool IsCurrentFurthestUnlockedRegion(long regionId)
        {
            // False when the service finds no unlocked region.
            var furthestRegion = _regionService.FurthestUnlockedRegion((int)CurrentWorld, CurrentDifficulty);
            return furthestRegion != null && furthestRegion.RegionId == regionId;
        }

        public bool IsCurrentFurthestUnlockedStage(long stageId)
        {
            return _stageService.FurthestUnlockedStage(CurrentRegion.RegionId, CurrentDifficulty).StageId == stageId;
        }

        public void ResetToCurrentStage()
        {
            GamerRegion currentRegion = _regionService.GetCurrentRegion(CurrentWorld, CurrentDifficulty);
            // With no current region for this world and difficulty, neither the region nor the
            // stage is changed.
            if (currentRegion == null)
            {
                return;
            }
            CurrentRegion = currentRegion;
            // The stage is matched by the gamer's last stage id. If that stage is not in the
            // region's list at this difficulty, CurrentStage becomes null.
            long lastStageId = _gamerService.GetCurrentGamer().Stage.StageId;
            GamerStage currentStage = _stageService.GetStagesForRegion(currentRegion.RegionId, CurrentDifficulty).FirstOrDefault((BridaFen.Pulse.Domain.GamerModule.IGamerStage gs) => { return gs.StageId == lastStageId; }) as GamerStage;
            CurrentStage = currentStage;
        }

        private string DifficultyKeyFormat(long regionId)
        {
            // For example, region 7 gives the key region_7_difficulty.
            return string.Format(kSavedDifficultyKeyFormat, regionId);
        }

        public long GetSavedOrFurthestDifficulty(long regionId)
        {
            // The fallback, the region's furthest difficulty id, is requested from the region
            // service on every call, even when a value is stored.
            var storedDiff = _localStorageService.GetString(DifficultyKeyFormat(regionId), _regionService.GetFurthestDifficulty(regionId).Id.ToString());
            return long.Parse(storedDiff);
        }

        public void SaveDifficultyForRegion(long regionId, long difficultyId)
        {
            // Stored as text for GetSavedOrFurthestDifficulty to read back; it does not change
            // CurrentDifficulty.
            _localStorageService.Save(DifficultyKeyFormat(regionId), difficultyId.ToString());
        }

        /// <summary>
        /// Camera positions, rotations and fields of view are kept in memory only; this class
        /// neither saves nor reads them from storage.
        /// </summary>
        public Vector3 originalBaseCamPos { get; set; }
        public Quaternion originalBaseCamRot { get; set; }
        public float originalBaseFov { get; set; }
        public Vector3 originalWorldCamPos { get; set; }
        public Quaternion originalWorldCamRot { get; set; }
        public float originalWorldFov { get; set; }
        public Vector3 originalStageMapCamPos { get; set; }
        public Quaternion originalStageMapCamRot { get; set; }
        public float stageFov
        {
            get
            {
                return _stageFov;
            }
            set
            {
                _stageFov = value;
            }
        }
    }
}
