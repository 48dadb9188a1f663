/*
 * Shows the list of available gachas. Initialize resets the scroller. Load is skipped when the
 * scene comes back from cache; otherwise it runs inside the LOADING_GACHA_LIST tutorial phase. It
 * subscribes to banner selection, waits for the shop to initialise, then activates the scroller
 * and waits for it to be built from the gacha controller. Selecting a banner pushes the details
 * scene for that gacha, and the subscription is removed when the object is disabled.
 */
using System.Collections;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.Gacha;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class GachaSceneController : BaseNavigationSceneController
    {
        [SerializeField]
        private GachaController gachaController;

        [SerializeField]
        private GachaScrollerController gachaListController;

        [Inject] private ITutorialBattlePhaseDispatchService _tutorialBattlePhaseDispatchService;
        
        #region Initialization & Cleanup

        public override void Initialize()
        {
            base.Initialize();

            gachaListController.Reset();
        }

        public override IEnumerator Load()
        {
            if (!CachingThisScene)
            {
                _tutorialBattlePhaseDispatchService.EnterPhase(TutorialBattlePhase.LOADING_GACHA_LIST);
                
                gachaController.OnSelectGachaBannerEvent += GoToGachaDetail;
                
                // The scroller is initialised only after the shop coroutine has finished, because
                // it is built from the gacha controller.
                yield return StartCoroutine(gachaController.InitializeShop());
                
                gachaListController.gameObject.SetActive(true);
                
                yield return StartCoroutine(gachaListController.Initialize(gachaController));
                
                _tutorialBattlePhaseDispatchService.ExitPhase(TutorialBattlePhase.LOADING_GACHA_LIST);
            }
        }

        private void OnDisable()
        {
            // Pairs with the subscription in Load. Removing a handler that is not attached to a C#
            // event has no effect, so this is harmless when Load was skipped.
            gachaController.OnSelectGachaBannerEvent -= GoToGachaDetail;
        }

        #endregion

        #region Callbacks

        private void GoToGachaDetail(IGamerGacha gamerGacha)
        {
            _screenNavigationService.Push(
                                          _sceneRequestService.BuildSceneRequestModel<GachaDetailSceneRequestModel>(
                                                                                                                    "GachaDetailsScene",
                                                                                                                    SceneRequestType.Push,
                                                                                                                    new object[] {gamerGacha}),
                                          LoadingType.BlackScreen,
                                          false,
                                          true);
        }

        #endregion

        public override void CleanResources()
        {
            base.CleanResources();

            gachaListController.Clear();
        }
    }
}
