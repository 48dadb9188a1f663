/*
 * Sets up a region's stage map on a GameObject that the caller passes in. The InitializeMap
 * coroutine takes the region's stages for the current difficulty, gets the StageMapController on
 * that object and runs its Init. It passes its own OnStageNodeInit as the node callback, which
 * marks the gamer's current stage as in progress and then forwards the node to the caller's
 * callback.
 */
using System;
using System.Collections;
using BridaFen.Pulse.App.Controllers.MapControllers;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule.Services;
using Zenject;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.StageModule.Constants;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.LoadingModule;
using UnityEngine;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Services;
using System.Linq;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers
{
    public class StageSceneMapController : MonoBehaviour
    {

        [SerializeField] private Canvas _canvas;
        public Canvas Canvas => _canvas;
        
        [Inject] private IGamerService _gamerService;
        [Inject] private IStageService _stageService;
        [Inject] private ISceneRequestService _sceneRequestService;
        [Inject] private IDataModelService _dataModelService;
        [Inject] private IScreenNavigationService _screenNavigationService;
        [Inject] private IWorldMapService _worldMapService;

        [SerializeField] private StageMapController _mapView;
        [SerializeField] GameObject _mapViewGO;

        /// <summary>
        /// Set anew by each InitializeMap call and read by OnStageNodeInit for every node the map
        /// creates.
        /// </summary>
        Action<StageMapNodeController> _onStageNodeInit;

        public IEnumerator InitializeMap(
            GameObject mapViewGO,
            GamerRegion region,
            Action<StageMapNodeController> onStageNodeInit,
            Action<StageMapNodeController> onStageSelected)
        {

            _mapViewGO = mapViewGO;
            // The controller on the given object replaces the serialized _mapView.
            _mapView = _mapViewGO.GetOrAddComponent<StageMapController>();
            this._onStageNodeInit = onStageNodeInit;
            var stages = _stageService.GetStagesForRegion(region.RegionId, _worldMapService.CurrentDifficulty).ToList();


            _mapView.InitStructure();
            // Yielding on StartCoroutine makes InitializeMap resume only after the map's own Init
            // coroutine has finished.
            yield return StartCoroutine(_mapView.Init(stages, OnStageNodeInit, onStageSelected, null));
        }

        private void OnStageNodeInit(StageMapNodeController stageNode)
        {
            var gamer = _gamerService.GetCurrentGamer();
            // A stage id of 0 counts as having no current stage, so in that case no node is marked
            // in progress.
            if (gamer.Stage.StageId != 0 && stageNode.World.StageId == gamer.Stage.StageId)
            {
                stageNode.ChangeNodeStatus(StageConstants.ProgressStatusType.IN_PROGRESS);
            }

            // The caller's callback is optional. It runs after the status change, so it sees the
            // node as already marked.
            _onStageNodeInit?.Invoke(stageNode);
        }

        private void OnLockedStageClick(GamerStage world)
        {

        }
    }
}
