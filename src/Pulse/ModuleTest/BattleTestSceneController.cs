/*
 * Runs a battle test scene. After injection it connects the shared TestResponsesDataController to
 * the startup controller, fills the input strategy dropdown and runs pre-login, then login. The
 * buttons pick a data set id on that controller: JSON_BATTLE, or CUSTOM_BATTLE with token data
 * from the custom panel. They then push BattleBridgeScene with the controller as the scene's
 * response source. A coroutine waits for the push to finish and copies the selected input strategy
 * into the new battle controller. The main UI is hidden while a battle loads.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.BattleTestModule.Services;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Zenject;


namespace BridaFen.Pulse.ModuleTest
{
    public class BattleTestSceneController : BaseSceneController
    {
        #region Private Properties
        
        
        /// <summary>
        /// A ScriptableObject holding the response file sets. Its current data id and token data
        /// decide which responses the pushed battle scene gets.
        /// </summary>
        public TestResponsesDataController testResponsesDataController;        
        public InputStrategyTypeDropdownController battleInputStrategyDropdownController;
        public GameObject mainUIParent;
        public CustomBattleController customBattleController;

        #endregion Private Properties


        #region Injected Properties
        [Inject]
        private ISceneRequestService _sceneRequestService;
        [Inject]
        private IBattleTestService _battleTestService;
        [Inject]
        private IScreenNavigationService _screenNavigationService;

        [Inject]
        private IStartupController startupController;
        #endregion

        #region Initialization

        /// <summary>
        /// Runs after Zenject injection, so the [Inject] fields are filled here. SetupData and the
        /// DEFAULT id come before StartLoadingSequence, so the data object held by the startup
        /// controller already has its service and id when PreLogin starts.
        /// </summary>
        [PostInject]
        public override void Initialize()
        {
            if (customBattleController != null)
            {
                // The custom panel's Play button starts the custom battle through this callback.
                customBattleController.OnPlay = () => LoadCustomTestBattleScene();
            }

            SetupData();

            testResponsesDataController.SetDataId("DEFAULT");

            // Fills the dropdown with every InputStrategyType value. Setting LocalOptionsData also
            // adds their labels to the UI dropdown.
            battleInputStrategyDropdownController.LocalOptionsData = System.Enum.GetValues(typeof(InputStrategyType)).Cast<InputStrategyType>().ToList();

            StartLoadingSequence();
        }
        #endregion


        #region Loading Sequence

        private void SetupData()
        {
            testResponsesDataController.SetBattleTestService(_battleTestService);
            startupController.SetDataObject(testResponsesDataController);
        }

        private void StartLoadingSequence()
        {
            startupController.PreLogin(OnPreLogin);
        }

        /// <summary>
        /// Login starts only from the PreLogin callback, so the two steps always run in that order.
        /// The activeUser flag is not read.
        /// </summary>
        private void OnPreLogin(bool activeUser)
        {
            startupController.Login(OnLogin);
        }

        private void OnLogin()
        {        
        }

        #endregion

        #region Battle


        public void LoadJSONTestBattleScene()
        {
            testResponsesDataController.SetDataId("JSON_BATTLE");
            LoadBattleScene(BattleConstants.BattleType.JSON_TEST);
        }

        /// <summary>
        /// Inject runs before SetActive(true) because activation triggers the panel's OnEnable,
        /// which reads its injected data model service.
        /// </summary>
        public void OpenCustomBattleOptions()
        {
            if (customBattleController != null)
            {
                customBattleController.Inject();
                customBattleController.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Token data reaches the data controller before the id switches and the scene is pushed.
        /// Only data sets with UseTokens keep it.
        /// </summary>
        public void LoadCustomTestBattleScene()
        {
            testResponsesDataController.SetTokenData(customBattleController.GetTokenData());
            testResponsesDataController.SetDataId("CUSTOM_BATTLE");
            LoadBattleScene(BattleConstants.BattleType.CUSTOM_TEST);
        }

        private void LoadBattleScene(BattleConstants.BattleType battleType)
        {
           
            SetUIState(false);

            // The data controller itself goes into the request, so the battle scene's responses
            // come from the data set chosen just before this call.
            BattleSceneRequestModel battleSceneRequestModel = _sceneRequestService.BuildSceneRequestModel<BattleSceneRequestModel>("BattleBridgeScene", SceneRequestType.PushAndStay, battleType, testResponsesDataController);
                
            SceneResponseModel sceneResponseModel = _screenNavigationService.Push(battleSceneRequestModel, LoadingType.TimeBasedSpinnerOverlay, false, true);


            StartCoroutine(SetupBattleController(sceneResponseModel));
        }


        /// <summary>
        /// Yields one frame at a time until the push reports it has finished. Only then does the
        /// loaded scene's controller exist to receive the dropdown's input strategy.
        /// </summary>
        IEnumerator SetupBattleController(SceneResponseModel sceneResponseModel)
        {
            while (!sceneResponseModel.isFinish)
            {
                yield return null;
            }

            BattleSceneController battleSceneController = sceneResponseModel.Controller as BattleSceneController;

            battleSceneController.battleController.CurrentInputStrategyType = battleInputStrategyDropdownController.SelectedDataModel;
        }

        private void LoadLocalMasterDataError()
        {
            
       }

        #endregion

        private void SetUIState(bool state)
        {
            if (mainUIParent != null)
            {
                mainUIParent.SetActive(state);
            }
        }
    }
}
