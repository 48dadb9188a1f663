/*
 * Declares the same world map state, per-region name lookups, difficulty storage and camera poses
 * as IWorldMapRepository. Difficulty changes are exposed through a pair of register and unregister
 * methods that take HandleDifficultyChangedDelegate, instead of through an event.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Repositories;
using BridaFen.Pulse.Domain.GamerModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Services
{
    public interface IWorldMapService
    {
        /// <summary>
        /// The matching removal call is UnregisterForDifficultyChange, which takes the same
        /// delegate type.
        /// </summary>
        void ListenForDifficultyChange(HandleDifficultyChangedDelegate callback);

        void UnregisterForDifficultyChange(HandleDifficultyChangedDelegate callback);

        string CurrentWorldBundleName { get; }
        string CurrentWorldAssetName { get; }

        long CurrentWorld { get; set; }

        long CurrentDifficulty { get; set; }

        WorldMapState CurrentState { get; set; }

        List<IGamerRegion> CurrentRegions { get; }

        GamerRegion CurrentRegion { get; set; }

        GamerStage CurrentStage { get; set; }

        string GetRegionNodeBundleName(long regionId);

        string GetRegionNodeAssetName(long regionId);

        string GetStageMapBundleName(long regionId);
        string GetStageMapAssetName(long regionId);

        string GetRegionNodeIconBundleName(long regionId);
        string GetRegionNodeIconAssetName();

        /// <summary>
        /// Ids are long. IsCurrentFurthestUnlockedStage takes a stage id rather than a region id.
        /// </summary>
        bool IsCurrentFurthestUnlockedRegion(long regionId);

        bool IsCurrentFurthestUnlockedStage(long stageId);

        void ResetToCurrentStage();

        long GetSavedOrFurthestDifficulty(long regionId);
        /// <summary>
        /// Pairs with GetSavedOrFurthestDifficulty above. Both are keyed by region id, and
        /// difficulty ids are long.
        /// </summary>
        void SaveDifficultyForRegion(long regionId, long difficultyId);

        /** Removing references to scenery items in base camp scene so this will be a holdover for the time being. */
        // after transitioning from main to world
        Vector3 originalBaseCamPos { get; set; }
        Quaternion originalBaseCamRot { get; set; }
        float originalBaseFov { get; set; }

        // after transitioning from world to stage
        Vector3 originalWorldCamPos { get; set; }
        Quaternion originalWorldCamRot { get; set; }
        float originalWorldFov { get; set; }

        // after transitioning from stage map to stage
        Vector3 originalStageMapCamPos { get; set; }
        Quaternion originalStageMapCamRot { get; set; }
        float stageFov { get; set; }

        /// <summary>
        /// Two plain flags with public setters that sit alongside the camera poses.
        /// </summary>
        bool noRegionMap { get; set; }
        bool transitionedToStageMap { get; set; }
    }
}
