/*
 * World map service that holds no state of its own. The current world, difficulty, map state,
 * region and stage, the saved camera poses and fields of view, and the transition flags all live
 * in IWorldMapRepository and are read and written through it. Asset lookups for region nodes and
 * stage maps, per-region difficulty saves and furthest-unlocked checks are forwarded with their
 * ids unchanged. The only logic here is in ListenForDifficultyChange, which avoids adding the same
 * callback twice.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Repositories;
using BridaFen.Pulse.Domain.GamerModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Services
{
    /// <inheritdoc cref="IWorldMapService" />
    public class WorldMapService : IWorldMapService
    {
        IWorldMapRepository _worldMapRepository;

        /// <summary>
        /// World Map Service
        /// </summary>
        /// <param name="worldMapRepository"></param>
        public WorldMapService(IWorldMapRepository worldMapRepository)
        {
            // There is no null check; a null repository fails on the first property or method use.
            _worldMapRepository = worldMapRepository;
        }
        
        /// <summary>
        /// Removing before adding means a callback passed here twice stays attached only once,
        /// provided the repository event uses ordinary delegate add and remove. For example,
        /// calling this twice with callback a leaves a single a on the event.
        /// </summary>
        public void ListenForDifficultyChange(HandleDifficultyChangedDelegate callback) {
            _worldMapRepository.OnDifficultyChanged -= callback;
            _worldMapRepository.OnDifficultyChanged += callback;
        }
        
        /// <summary>
        /// Removing a callback that was never added does nothing on an ordinary delegate event, so
        /// calling this twice has no further effect.
        /// </summary>
        public void UnregisterForDifficultyChange(HandleDifficultyChangedDelegate callback) {
            _worldMapRepository.OnDifficultyChanged -= callback;
        }

        public string CurrentWorldBundleName
        {
            get { return _worldMapRepository.CurrentWorldBundleName; }
        }
        public string CurrentWorldAssetName
        {
            get { return _worldMapRepository.CurrentWorldAssetName; }
        }

        /// <summary>
        /// Setters write straight to the repository, so a change made here is seen by every other
        /// reader of that repository.
        /// </summary>
        public long CurrentWorld
        {
            get { return _worldMapRepository.CurrentWorld; }
            set { _worldMapRepository.CurrentWorld = value; }
        }

        public long CurrentDifficulty
        {
            get { return _worldMapRepository.CurrentDifficulty; }
            set { _worldMapRepository.CurrentDifficulty = value; }
        }

        public WorldMapState CurrentState
        {
            get { return _worldMapRepository.CurrentState; }
            set { _worldMapRepository.CurrentState = value; }
        }
        
        /// <summary>
        /// Read-only here: it returns the list the repository provides, and this service makes no
        /// copy.
        /// </summary>
        public List<IGamerRegion> CurrentRegions
        {
            get { return _worldMapRepository.CurrentRegions; }
        }

        public GamerRegion CurrentRegion
        {
            get { return _worldMapRepository.CurrentRegion; }
            set { _worldMapRepository.CurrentRegion = value; }
        }

        public GamerStage CurrentStage
        {
            get { return _worldMapRepository.CurrentStage; }
            set { _worldMapRepository.CurrentStage = value; }
        }


        public string GetRegionNodeIconBundleName(long regionId)
        {
            return _worldMapRepository.GetRegionNodeIconBundleName(regionId);
        }

        /// <summary>
        /// Unlike the other node lookups, this takes no region id, so the repository alone decides
        /// which asset name comes back.
        /// </summary>
        public string GetRegionNodeIconAssetName()
        {
            return _worldMapRepository.GetRegionNodeIconAssetName();
        }
        
        public string GetRegionNodeBundleName(long regionId)
        {            
            return _worldMapRepository.GetRegionNodeBundleName(regionId);
        }
        
        public string GetRegionNodeAssetName(long regionId)
        {
            return _worldMapRepository.GetRegionNodeAssetName(regionId);            
        }
        
        public string GetStageMapBundleName(long regionId)
        {
            return _worldMapRepository.GetStageMapBundleName(regionId);
        }

        public string GetStageMapAssetName(long regionId)
        {            
            return _worldMapRepository.GetStageMapAssetName(regionId);
        }
        
        /// <summary>
        /// Checks a region id; IsCurrentFurthestUnlockedStage below checks a stage id instead.
        /// </summary>
        public bool IsCurrentFurthestUnlockedRegion(long regionId)
        {
            return _worldMapRepository.IsCurrentFurthestUnlockedRegion(regionId);
        }

        public bool IsCurrentFurthestUnlockedStage(long stageId)
        {
            return _worldMapRepository.IsCurrentFurthestUnlockedStage(stageId);
        }

        public void ResetToCurrentStage()
        {
            _worldMapRepository.ResetToCurrentStage();            
        }
        
        /// <summary>
        /// Paired with SaveDifficultyForRegion; both are keyed by the same region id and forwarded
        /// without checks.
        /// </summary>
        public long GetSavedOrFurthestDifficulty(long regionId)
        {
            return _worldMapRepository.GetSavedOrFurthestDifficulty(regionId);
        }

        public void SaveDifficultyForRegion(long regionId, long difficultyId)
        {
            _worldMapRepository.SaveDifficultyForRegion(regionId, difficultyId);
        }
        
        /// <summary>
        /// The camera pose and field-of-view properties from here down are plain pass-throughs with
        /// getters and setters. Whatever one screen stores is returned to the next reader until it
        /// is overwritten.
        /// </summary>
        public Vector3 originalBaseCamPos 
        {
            get { return _worldMapRepository.originalBaseCamPos; }
            set { _worldMapRepository.originalBaseCamPos = value; }
        }
        
        public Quaternion originalBaseCamRot
        {
            get { return _worldMapRepository.originalBaseCamRot; }
            set { _worldMapRepository.originalBaseCamRot = value; }
        }
        
        public float originalBaseFov
        {
            get { return _worldMapRepository.originalBaseFov; }
            set { _worldMapRepository.originalBaseFov = value; }
        }

        public Vector3 originalWorldCamPos
        {
            get { return _worldMapRepository.originalWorldCamPos; }
            set { _worldMapRepository.originalWorldCamPos = value; }
        }

        public Quaternion originalWorldCamRot
        {
            get { return _worldMapRepository.originalWorldCamRot; }
            set { _worldMapRepository.originalWorldCamRot = value; }
        }

        public float originalWorldFov
        {
            get { return _worldMapRepository.originalWorldFov; }
            set { _worldMapRepository.originalWorldFov = value; }
        }
        
        public Vector3 originalStageMapCamPos
        {
            get { return _worldMapRepository.originalStageMapCamPos; }
            set { _worldMapRepository.originalStageMapCamPos = value; }
        }

        public Quaternion originalStageMapCamRot
        {
            get { return _worldMapRepository.originalStageMapCamRot; }
            set { _worldMapRepository.originalStageMapCamRot = value; }
        }

        public float stageFov
        {
            get { return _worldMapRepository.stageFov; }
            set { _worldMapRepository.stageFov = value; }
        }
        
        /// <summary>
        /// These flags are stored in the repository like the camera values; this service never sets
        /// them itself.
        /// </summary>
        public bool noRegionMap
        {
            get { return _worldMapRepository.noRegionMap; }
            set { _worldMapRepository.noRegionMap = value; }
        }
        
        public bool transitionedToStageMap
        {
            get { return _worldMapRepository.transitionedToStageMap; }
            set { _worldMapRepository.transitionedToStageMap = value; }
        }
    }
}
