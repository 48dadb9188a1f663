/*
 * Loads and shows the stage map for the world map's current region as a coroutine. The view hides
 * itself, switches its prefab proxy to the region's bundle and asset, waits for the load, and lets
 * the map controller build the map with the caller's node-init and selection callbacks. Nested
 * coroutines run on the injected CoroutineFactory rather than on this view.
 */
using System;
using System.Collections;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.Controllers.MapControllers;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Presentation.Views.Common;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.WorldMap {
    public class StageMapView : CanvasView {
        [SerializeField] private ZenjectPrefabProxy _prefabProxy;
        [SerializeField] private StageSceneMapController _mapController;

        [Inject] private IWorldMapService _worldMapService;
        [Inject] private CoroutineFactory _routineRunner;

        #region Intialization

        public IEnumerator LoadStageMap(Action<StageMapNodeController> onStageNodeInit, Action<StageMapNodeController> onStageSelected) {
            // Hiding first keeps the half-built map off screen while the asset loads.
            Hide();

            var currentRegion = _worldMapService.CurrentRegion;
            if (_prefabProxy != null) {
                _prefabProxy.ChangeAsset(_worldMapService.GetStageMapBundleName(currentRegion.RegionId),
                                   _worldMapService.GetStageMapAssetName(currentRegion.RegionId));

                yield return _routineRunner.StartCoroutine(_prefabProxy.WaitForLoad());

                GameObject prefabLoaded = _prefabProxy.GetCurrentObject();
                yield return _routineRunner.StartCoroutine(_mapController.InitializeMap(prefabLoaded, currentRegion, onStageNodeInit, onStageSelected));

                // Rotation is reset only after InitializeMap has finished with the prefab.
                prefabLoaded.transform.localRotation = Quaternion.identity;
            }

            // The state is checked after the waits, so if the world map left StageMap during
            // loading the view stays hidden. Without a proxy nothing loads, but the view can still
            // be shown.
            if (_worldMapService.CurrentState == WorldMapState.StageMap) {
                Show();
            }

            yield break;
        }
    }

    #endregion
}
