/*
 * Loads the shop scene as a coroutine. It enters a tutorial phase, subscribes to gacha banner
 * selection, waits for the shop controller to initialize, then activates the scroller and
 * initializes it with that controller before leaving the phase. Selecting a banner pushes a gacha
 * details scene request that carries the chosen gamer gacha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BridaFen.Pulse.App.Controllers.GamerControllers;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Enums;
using BridaFen.Pulse.App.Controllers.ControllerModels;
using BridaFen.Pulse.App.Common;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using BridaFen.Pulse.App.Services;
using DG.Tweening;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
	public class ShopSceneController : BaseNavigationSceneController
	{
		[SerializeField]
		private Shop.ShopController shopController;
		[SerializeField]
		private Shop.ShopScrollerController shopListController;
		
		[Zenject.Inject]
		private ITutorialBattlePhaseDispatchService _tutorialBattlePhaseDispatchService;
		
		public override IEnumerator Load()
		{
			_tutorialBattlePhaseDispatchService.EnterPhase(TutorialBattlePhase.LOADING_GACHA_LIST);
			
			shopController.OnSelectGachaBannerEvent += GoToGachaDetail;
			// The handler is attached before InitializeShop runs, and the scroller is set up only
			// after that coroutine finishes because it receives the initialized shop controller.
			yield return StartCoroutine(shopController.InitializeShop());

			shopListController.gameObject.SetActive(true);
            yield return StartCoroutine(shopListController.Initialize(shopController));
			
			// The phase is exited only after both initialization coroutines have finished.
			_tutorialBattlePhaseDispatchService.ExitPhase(TutorialBattlePhase.LOADING_GACHA_LIST);
		}

		void GoToGachaDetail(Domain.GachaModule.Models.IGamerGacha gamerGacha)
		{
			// Builds a Push request for "GachaDetailsScene" carrying the selected gacha and shows
			// it with same-screen loading.
			_screenNavigationService.Push(_sceneRequestService.BuildSceneRequestModel<GachaDetailSceneRequestModel>("GachaDetailsScene",
                                                                                                                SceneRequestType.Push,
                                                                                                                gamerGacha), 
                                          LoadingType.SameScreen, false);
		}
	}
}
