/*
 * Starts a battle scene fed by JSON test responses. After injection, Initialize gives the
 * TestResponsesDataController asset the battle test service and hands it to the startup controller
 * as its data object. It then runs pre-login and login, and finally pushes the battle scene with
 * the JSON_TEST battle type. A coroutine waits for the push to finish and then sets the chosen
 * input strategy on the new scene's battle controller.
 */
using UnityEngine;
using Zenject;
using BridaFen.MVP.Popups;
using BridaFen.MVP.Scenes.Base;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.Enums;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.PvpModule.Constants;
using BridaFen.Pulse.Domain.BattleTestModule.Services;
using BridaFen.MVP.Scenes.Messages;
using System.Collections;
using BridaFen.Pulse.App.LoadingModule;

namespace Pulse.Test
{
	public class BattleTestSceneController : BaseSceneController
	{
		/// <summary>
		/// Asset that supplies the JSON responses for the whole startup and battle sequence.
		/// </summary>
		public TestResponsesDataController testResponsesDataController;
		/// <summary>
		/// Input strategy applied to the battle controller once the battle scene has loaded; AUTO
		/// by default.
		/// </summary>
		public BridaFen.Pulse.App.Battle.InputStrategyType battleInputStrategy = BridaFen.Pulse.App.Battle.InputStrategyType.AUTO;
		[Inject]
		private ISceneRequestService _sceneRequestService;

		[Inject]
		private IBattleTestService _battleTestService;

		[Inject]
		private IScreenNavigationService _screenNavigationService;

		[Inject]
		private IStartupController startupController;

		[PostInject]
		override public void Initialize ()
		{
			// SetupData must come first, because the startup steps run against the data object it
			// installs.
			SetupData ();
			StartLoadingSequence ();
		}

		private void SetupData()
		{
			testResponsesDataController.SetBattleTestService (_battleTestService);
			startupController.SetDataObject (testResponsesDataController);
		}

		private void StartLoadingSequence()
		{
			startupController.PreLogin (OnPreLogin);
		}

		/// <summary>
		/// Login starts from the pre-login callback, so the two steps run one after the other.
		/// </summary>
		private void OnPreLogin(bool activeUser) {
			startupController.Login (OnLogin);		
		}

		private void OnLogin() {
			LoadBattleScene ();
		}

		private void LoadBattleScene() {
			// The request carries the scene name, the push mode, the JSON_TEST battle type and the
			// test data asset.
			var sceneRequestModel = _sceneRequestService.BuildSceneRequestModel<BridaFen.Pulse.App.Common.SceneModelRequests.BattleSceneRequestModel> (
				"BattleScene",
				BridaFen.MVP.Scenes.Messages.SceneRequestType.PushAndStay,
				BattleConstants.BattleType.JSON_TEST,
				testResponsesDataController
			);

			SceneResponseModel sceneResponseModel = _screenNavigationService.Push (
				sceneRequestModel,
				LoadingType.TimeBasedSpinnerOverlay
			);

			StartCoroutine(SetupBattleController(sceneResponseModel));
		}

		/// <summary>
		/// Checks isFinish once per frame and reads the scene controller only after loading has
		/// finished.
		/// </summary>
		private IEnumerator SetupBattleController(SceneResponseModel sceneResponseModel) {
			while (!sceneResponseModel.isFinish) {
				yield return null;
			}

			var battleSceneController = sceneResponseModel.Controller as BattleSceneController;
			battleSceneController.battleController.CurrentInputStrategyType = battleInputStrategy;
		}

		private void LoadLocalMasterDataError ()
		{ 
		}
	}
}
