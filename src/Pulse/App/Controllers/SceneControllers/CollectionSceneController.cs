/*
 * Drives the collection scene, which hosts a puzzle, a checklist and an inventory panel.
 * Initialize resets all three panels and opens the default tab when the scene is newly pushed, but
 * only refreshes the inventory when the player returns to it. It then turns on the download
 * service's one-asset-per-frame mode. OnEnable turns that mode on again and OnDisable turns it
 * off, so the mode follows whether the scene is active.
 */
using BridaFen.Pulse.App.AssetBundleDownloadModule.Services;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.Collection;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Checklist;
using BridaFen.Pulse.App.Controllers.Puzzle;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;
using Zenject;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class CollectionSceneController : BaseNavigationSceneController
    {
        #region Serialized Fields

        [SerializeField]
        private CollectionPuzzleController collectionPuzzleController;

        [SerializeField]
        private CollectionChecklistController collectionChecklistController;

        [SerializeField]
        private InventoryController inventoryController;

        [SerializeField]
        private MultiTransitionButton defaultTabButton;

        #endregion

        #region Injected Fields

        [Inject] private IAssetBundleDownloadService _assetBundleDownloadService;

        #endregion

        #region Initialization & Cleanup

        public override void Initialize()
        {
            base.Initialize();

            // A fresh push starts from a clean state. Invoking the default tab's click listeners
            // selects that tab as if the player had tapped it.
            if (PushingToThisScene)
            {
                inventoryController.Reset();
                collectionChecklistController.Reset();
                collectionPuzzleController.Reset();

                defaultTabButton.onClick.Invoke();
            }
            else
            {
                // Returning to an existing scene keeps the puzzle and checklist state and only
                // refreshes the inventory.
                inventoryController.Refresh();

            }
            // The field can still be empty here, so the game object's hierarchy is injected before
            // the service is used on the next line.
            if(_assetBundleDownloadService == null)
            {
                HierarchyExtensions.Inject(gameObject);
            }
            _assetBundleDownloadService.SetSingleAssetPerFrame(true);
        }

        private void OnEnable()
        {
            // The null check covers Unity enabling the object before injection has run; in that
            // case Initialize sets the mode instead.
            if (_assetBundleDownloadService != null)
            {
                _assetBundleDownloadService.SetSingleAssetPerFrame(true);
            }
        }

        private void OnDisable()
        {
            if (_assetBundleDownloadService != null)
            {
                _assetBundleDownloadService.SetSingleAssetPerFrame(false);
            }

            inventoryController.SceneReady = true;
        }

        public override void CleanResources()
        {
            base.CleanResources();
            collectionPuzzleController.Clear();
            collectionChecklistController.Clear();
            inventoryController.Clear();
        }

        #endregion
    }
}
