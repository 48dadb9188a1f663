/*
 * Holds the test scene components: a button handler that only logs its click, and a popup tester
 * that drives the startup controller and then shows one chosen popup. After injection,
 * PopupTestController hands itself to the view. It then gives the test response data the battle
 * test service, passes that data to the startup controller as its data object, and starts
 * PreLogin. The pre-login callback starts Login, and the login callback plays the popup chosen in
 * the inspector. CreatePopupRequestModel maps that enum's name to a popup service request built
 * from the inspector's CutInParams.
 */
using UnityEngine;
using System;
using Zenject;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.BattleTestModule.Services;
using BridaFen.Pulse.ModuleTest;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.AssetBundles;
using UnityEngine.UI;
using LCD;
using BridaFen.Pulse.Presentation.Views.Test;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Presentation.Views.Utils;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Domain.BankModule;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Presentation.Popups.MainMenu;
using BridaFen.Pulse.Presentation.Popups.VesselInfo;
using BridaFen.Pulse.Presentation.Popups.BattleResult;
using BridaFen.Pulse.Presentation.Popups.Purchase;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Domain.ErrorModule.Services;

namespace BridaFen.Pulse.App.Controllers.Test
{
    public class PhantomButtonTestController : MonoBehaviour
    {
        public void ButtonClick()
        {
            UnityEngine.Debug.Log("Button Clicked!");
        }
    }

    public class PopupTestController : MonoBehaviour
    {
        [Inject] private ICharacterService _characterService;
        [Inject] private IBattleTestService _battleTestService;
        [Inject] private IStartupController startupController;
        [Inject] private IPopupRequestService _popupService;
        [Inject] private IStageService _stageService;

        [SerializeField]
        private TestResponsesDataController testResponsesDataController;
        [SerializeField]
        private PopupTestView popupTestView;

        [SerializeField]
        private CutInName cutInPopupName = 0;
        [SerializeField]
        private CutInParams cutInParams;

        /// <summary>
        /// This is Zenject's post-injection hook, so the injected services are set before view
        /// setup and the startup flow begin.
        /// </summary>
        [PostInject]
        void Initialize()
        {
            popupTestView.Setup(this);
            SetupData();
            StartLoadingSequence();
        }

        void SetupData()
        {
            testResponsesDataController.SetBattleTestService(_battleTestService);
            // The test data must reach the startup controller before PreLogin runs, because
            // StartLoadingSequence is called right after this.
            startupController.SetDataObject(testResponsesDataController);
        }

        void StartLoadingSequence()
        {
            startupController.PreLogin(OnPreLogin);
        }

        /// <summary>
        /// The active-user flag is ignored. Login always follows pre-login here.
        /// </summary>
        void OnPreLogin(bool activeUser)
        {
            startupController.Login(OnLogin);
        }

        void OnLogin()
        {
            PlayCutIn();
        }

        public void PlayCutIn()
        {
            // The enum value's name picks the switch case. For example, MainMenuPopup requests the
            // main menu popup with MainMenuRadioMenuType.GIFT.
            popupTestView.LoadCutIn(CreatePopupRequestModel(cutInPopupName.ToString()));
        }

        /// <summary>
        /// Inspector-editable inputs for the popup requests. Each switch case reads only the fields
        /// its request needs.
        /// </summary>
        [System.Serializable]
        public class CutInParams
        {
            [SerializeField]
            public long characterId = 100010711;
            [SerializeField]
            public int fusionCount = 2;
            [SerializeField]
            public long evolutionCharacterId = 100010711;
            [SerializeField]
            public long currencyItem = 100;
            [SerializeField]
            public BankConstants.ProductType currencyProduct;
            [SerializeField]
            public CharacterConstants.StatsType characterStats;
            [SerializeField]
            public long stageId;
            [SerializeField]
            public long stageDifficulty;
        }

        /// <summary>
        /// Names must match the string cases in CreatePopupRequestModel, because ToString output is
        /// what is switched on. A name with no case, such as CurrencyPurchasePopup, yields a null
        /// request.
        /// </summary>
        public enum CutInName
        {
            StandardPopup,
            MainMenuPopup,
            PauseMenuPopup,
            CardDetailsPopup,
            CardRevealCutInPopup,
            CardEvolutionCutinPopup,
            CardAbsolutionCutinPopup,
            CardFusionCutInPopup,
            StageInformationPopup,
            CurrencyPurchasePopup,
            VesselInfoPopup,
            PurchasePopup,
            BattleResultPopup
        }

        #region CutInCreation
        PopupRequestModel CreatePopupRequestModel(string popupName)
        {
            PopupRequestModel popupRequestModel = null;
            // StandardPopup, and any name without a case, leave the request null, and null is what
            // LoadCutIn then receives.
            switch (popupName)
            {
                case "StandardPopup":
                    break;
                case "MainMenuPopup":
                    popupRequestModel = _popupService.GetMainMenuPopup(popupName, MainMenuRadioMenuType.GIFT);
                    break;
                case "PauseMenuPopup":
                    popupRequestModel = _popupService.GetPauseMenuPopup(popupName, null);
                    break;
                case "CardDetailsPopup":
                    popupRequestModel = _popupService.GetCardDetailsPopup(popupName, cutInParams.characterId);
                    break;
                case "CardRevealCutInPopup":
                    popupRequestModel = _popupService.GetCardRevealPopup(popupName, cutInParams.characterId, true);
                    break;
                case "CardEvolutionCutinPopup":
                    popupRequestModel = _popupService.GetCardEvolutionPopup(popupName, cutInParams.characterId, cutInParams.evolutionCharacterId);
                    break;
                case "CardAbsolutionCutinPopup":
                    popupRequestModel = _popupService.GetCardAbsolutionPopup(popupName, cutInParams.characterId);
                    break;
                case "CardFusionCutInPopup":
                    popupRequestModel = _popupService.GetCardFusionPopup(popupName, cutInParams.characterId, cutInParams.fusionCount);
                    break;
                case "StageInformationPopup":
                    popupRequestModel = _popupService.GetStageInfoPopup(popupName, CreateStageInfo());
                    break;
                case "VesselInfoPopup":
                    // The vessel popup takes requirement values, not the profile itself. Each
                    // value is read from the profile's SoulFusion for the chosen stats type and
                    // cast to int.
                    var characterProfileStats = CreateCharacterProfileStats();
                    int affinityRequired = (int)characterProfileStats.SoulFusion.GetAffinityRequirement(cutInParams.characterStats);
                    int classRequired = (int)characterProfileStats.SoulFusion.GetClassRequirement(cutInParams.characterStats);
                    int rarityRequired = (int)characterProfileStats.SoulFusion.GetRarityRequirement(cutInParams.characterStats);
                    popupRequestModel = _popupService.GetVesselInfoPopup(popupName, affinityRequired, classRequired, rarityRequired);
                    break;
                case "PurchasePopup":
                    popupRequestModel = _popupService.GetPurchasePopup(popupName, CreatePurchaseInfo());
                    break;
                case "BattleResultPopup":
                    popupRequestModel = _popupService.GetBattleResultPopup(popupName, CreateStageEvents(), null);
                    break;
            }
            return popupRequestModel;
        }

        ICharacterProfileStats CreateCharacterProfileStats()
        {
            return _characterService.GetCharacterProfileStatsById(cutInParams.characterId);
        }


        /// <summary>
        /// Returns a new UIPurchaseInfo with no fields set here.
        /// </summary>
        UIPurchaseInfo CreatePurchaseInfo()
        {
            var purchasedItem = new UIPurchaseInfo();
            return purchasedItem; 
        }

        /// <summary>
        /// Returns null, so the battle result popup request gets no stage events.
        /// </summary>
        IStageEvent[] CreateStageEvents()
        {
            return null;
        }

        IStageInfo CreateStageInfo()
        {
            // Looks up stage info by the inspector's stage id and difficulty.
            return _stageService.GetStageInfo(cutInParams.stageId, cutInParams.stageDifficulty);
        }
        #endregion
    }
}
