/*
 * Builds the mastery hub. Initialize hands each research tree from the research service, in list
 * order, to a node controller, along with its status and two callbacks; node controllers left
 * without a tree are initialized as empty. Choosing a tree shows a spinner overlay, preloads that
 * tree's background sprite, and pushes MasteryTreeScene only once the preload has called back.
 * RefreshTreeStatus reads a tree's status again, updates its node, and plays the completion sound.
 */
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Pulse.App.Common;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.ResearchModule.Constants;
using BridaFen.Pulse.Domain.ResearchModule.Services;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.App.Controllers.Mastery;
using System;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.App.AudioModule;
using System.Collections.Generic;
using BridaFen.ABLib;
using BridaFen.Common;
using BridaFen.Common.Singleton;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
   public class MasteryHubSceneController : BaseNavigationSceneController<MasteryHubSceneModel>
   {
      /// <summary>
      /// These three values are passed unchanged to AssetBundleManager.PreloadAssets.
      /// </summary>
      private const int PRELOAD_WAIT_LIMIT = 40;
      private const float PRELOAD_WAIT_TIME = 7f;
      private const AssetBundlePriorityType PRELOAD_PRIORITY = AssetBundlePriorityType.High;

      [Inject] private IResearchService _researchService;
      [Inject] private ILocalizationService _localization;
      [Inject] private ILoadingService _loadingService;

      /// <summary>
      /// Matched by index to the order in which GetAllResearchTrees returns the trees.
      /// </summary>
      [SerializeField] private List<MasteryHubNodeController> nodeControllers;

      private LoadingType loadingType = LoadingType.SpinnerOverlay;

      public override void Initialize()
      {
         base.Initialize();
			
			List<IResearchTree> trees = _researchService.GetAllResearchTrees();
			int treeCounter = 0;

			foreach (IResearchTree tree in trees) {

				MasteryNodeState state = _researchService.GetTreeStatus(tree);

				// Surplus trees get no node but still advance the counter: with 5 trees and 4
				// nodes the counter ends at 5 and the loop below does nothing, while with 3 trees
				// and 4 nodes, node 3 is set to Empty there.
				if (treeCounter < nodeControllers.Count) {
					nodeControllers[treeCounter].Initialize(tree, state, GoToTree, RefreshTreeStatus);
				}

				treeCounter++;
			}

			for (; treeCounter < nodeControllers.Count; treeCounter++) {
				// Nodes without a tree get a null tree and null callbacks.
				nodeControllers[treeCounter].Initialize(null, MasteryNodeState.Empty, null, null);
			}
      }

		private void RefreshTreeStatus (IResearchTree tree, MasteryHubNodeController controller)
		{
			MasteryNodeState state = _researchService.GetTreeStatus(tree);
			controller.RefreshNodeController(state);
			// The completion sound plays on every call, whatever state is returned.
			AudioTriggerExtensions.PlaySfx(AudioTrigger.Mastery_completed);

		}

      private void GoToTree(IResearchTree tree)
      {
         // The push happens only inside the preload completion callback.
         PreloadTreeBg(tree, () =>
         {
            MasteryTreeSceneRequestModel request = _sceneRequestService.BuildSceneRequestModel<MasteryTreeSceneRequestModel>("MasteryTreeScene", tree);
            _screenNavigationService.Push(request, LoadingType.BlackScreen, false, true);
         });
      }

      private void PreloadTreeBg(IResearchTree tree, Action doneCb)
      {
         StartLoading();
         var preloadedAssets = new List<AssetDescriptor>();
         // A single descriptor is built from the mastery background bundle, the asset path for the
         // tree's BgImageId, and BgImageId itself.
         preloadedAssets.Add(new AssetDescriptor(AssetPath.GetMasteryTreeBackgroundAssetBundleName(),
            AssetPath.GetMasteryTreeBGAssetPath(tree.BgImageId),
            tree.BgImageId));

         PreloadAssets(preloadedAssets, doneCb);
      }

      private void PreloadAssets(List<AssetDescriptor> preloadedAssets, Action doneCb)
      {
         Singleton<AssetBundleManager>.instance.PreloadAssets<Sprite>(preloadedAssets, PRELOAD_WAIT_LIMIT, PRELOAD_WAIT_TIME, PRELOAD_PRIORITY, null, () =>
         {
            // The overlay is stopped before doneCb runs, so it ends before the scene push begins.
            StopLoading();
            doneCb();
         });
      }

      private void StartLoading()
      {
         // StartLoading and StopLoading use the same loadingType, so each stop matches its start.
         _loadingService.StartLoading(loadingType);
      }

      private void StopLoading()
      {
         _loadingService.StopLoading(loadingType);
      }
   }
}
