/*
 * Controls the home world scene. After base initialization it hands itself to the world
 * controller. It exposes actions that open the item shop popup or push the special campaigns list,
 * a PVE battle or the world map scene.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.World;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.AudioModule;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.Presentation.Popups.Shop;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
	public class WorldSceneController : BaseNavigationSceneController
	{
		[Inject]
		IPopupService _popupService;
		[Inject]
		private BridaFen.Pulse.App.Common.Services.IPopupRequestService _popupRequestService;
		
		public WorldController worldController;

		public override void Initialize()
		{
			// Base initialization runs before worldController.Setup, which receives this
			// controller.
			base.Initialize();
			worldController.Setup (this);
		}

		public void OpenBazaar()
		{
			// Builds the shop popup model for the item request type and pushes it with a
			// black-screen loading transition.
			var requestType = ShopPopupRequestData.RequestType.Item;
            var popupModel = _popupRequestService.GetShopPopupModel(requestType);
			_popupService.Push(popupModel, LoadingType.BlackScreen);
		}

		public void GoToSpecialCampaign()
		{
			_screenNavigationService.Push(_sceneRequestService.BuildSceneRequestModel<SpecialCampaignsListSceneRequestModel>("SpecialCampaignsListScene"), LoadingType.BlackScreen);
		}

		public void GoToContinueBattle()
		{
			// The battle request carries the PVE battle type and uses full-screen loading, as does
			// the world map push; the special campaigns list uses a black screen.
			_screenNavigationService.Push(_sceneRequestService.BuildSceneRequestModel<BattleSceneRequestModel>("BattleBridgeScene", BattleConstants.BattleType.PVE), LoadingType.FullScreen);
		}

		public void GoToWorldMap()
		{
			_screenNavigationService.Push(_sceneRequestService.BuildSceneRequestModel<WorldMapSceneRequestModel>("WorldMapScene"), LoadingType.FullScreen);
		}
	}

}
