/*
 * Holds world map navigation state: the current world, difficulty, state, region and stage, the
 * list of regions, string names looked up per region id, and saved camera poses for scene
 * transitions. Difficulty changes are announced through the OnDifficultyChanged event. Per-region
 * difficulty is stored with SaveDifficultyForRegion and read back with
 * GetSavedOrFurthestDifficulty.
 */
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.App.LoadingModule;
using UnityEngine;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.App.Repositories
{
    public interface IWorldMapRepository
    {
        event HandleDifficultyChangedDelegate OnDifficultyChanged;

        string CurrentWorldBundleName { get; }
        string CurrentWorldAssetName { get; }

        long CurrentWorld { get; set; }

        long CurrentDifficulty { get; set; }

        WorldMapState CurrentState { get; set; }

        /// <summary>
        /// Read-only and typed as IGamerRegion, while CurrentRegion is the concrete GamerRegion
        /// with a setter.
        /// </summary>
        List<IGamerRegion> CurrentRegions { get; }

        GamerRegion CurrentRegion { get; set; }

        GamerStage CurrentStage { get; set; }

        string GetRegionNodeBundleName(long regionId);

        string GetRegionNodeAssetName(long regionId);

        string GetStageMapBundleName(long regionId);
        string GetStageMapAssetName(long regionId);

        string GetRegionNodeIconBundleName(long regionId);
        /// <summary>
        /// Unlike the other name getters, takes no region id.
        /// </summary>
        string GetRegionNodeIconAssetName();

        bool IsCurrentFurthestUnlockedRegion(long regionId);

        bool IsCurrentFurthestUnlockedStage(long stageId);

        void ResetToCurrentStage();

        long GetSavedOrFurthestDifficulty(long regionId);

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
        /// Two plain flags with public setters, so any holder of the interface can change them.
        /// </summary>
        bool noRegionMap { get; set; }
        bool transitionedToStageMap { get; set; }
    }
}
