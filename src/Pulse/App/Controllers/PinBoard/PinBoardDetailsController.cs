/*
 * Drives a pin board details panel that switches among four presentation states: board in
 * progress, board claimable, achievement in progress and achievement claimable. Configure stores
 * the board and its two callbacks and then clears GamerAchievement, and every assignment to
 * GamerAchievement runs ChangeState, which fills the progress widgets and the reward and enters
 * the matching state. Claim sends one of two claim requests. Success handlers stop the spinner and
 * push a reward cut-in popup whose callback invokes the refresh or replace action supplied to
 * Configure, while failures go to the error controller. The spinner and the request-in-progress
 * state are shared across these calls, so each request path has to end by stopping and exiting
 * them.
 */
using System;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.LoadingModule.PinBoard;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PinboardModule.Enums;
using BridaFen.Pulse.Domain.PinboardModule.Services;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.Services;
using UnityEngine;
using BridaFen.PresentationStates.Controllers;
using BridaFen.PresentationStates.States;
using UnityEngine.UI;
using LoadingType = BridaFen.Pulse.App.LoadingModule.LoadingType;
using Zenject;
using BridaFen.Pulse.Presentation.Views.Utils;
using System.Linq;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Controllers.Localizaton;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;

namespace BridaFen.Pulse.App.Controllers.PinBoard
{
    public class PinBoardDetailsController : BasePresentationStateController<PinBoardDetailsStateType>
    {
        [SerializeField] RatioController progressRatio;
        [SerializeField] ProgressBarController progressBar;
        [SerializeField] BaseCardController rewardCardController;
        [SerializeField] NumberTextController rewardQuantityController;
        [SerializeField] LocalizationController titleTextController;
        [SerializeField] LocalizationController descriptionTextController;
        [SerializeField] Transform rewardContainer;
        [SerializeField] Button detailsButton;
        [SerializeField] BasePresentationState requestInProgressState;

        [Inject] ICharacterService _characterService;
        [Inject] IRewardInfoFactory _rewardInfoFactory;
        [Inject] IPinBoardService _pinBoardService;
        [Inject] IErrorController _errorController;
        [Inject] IPopupService _popupService;
        [Inject] IPopupRequestService _popupRequestService;
        [Inject] ILoadingService _loadingService;

        /// <summary>
        /// Must be set before GamerAchievement is assigned, because ChangeState reads its status
        /// first; Configure keeps that order.
        /// </summary>
        IGamerPinBoard gamerPinBoard;
        IGamerAchievement gamerAchievement;

        /// <summary>
        /// Pooled reward view currently under rewardContainer, kept so it can be returned to the
        /// factory before a replacement is created.
        /// </summary>
        UIRewardInfo currentReward;
        System.Action replacePinBoardAction;
        System.Action refreshPinBoardAction;

        /// <summary>
        /// Passed to EnterState until an achievement state has been entered once, after which it is
        /// cleared; the pin board branches leave it unchanged.
        /// </summary>
        bool forceRefresh = true;
        LoadingType loadingType = LoadingType.SpinnerOverlay;

        public void Configure(IGamerPinBoard gamerPinBoard, System.Action refreshPinBoardAction, System.Action replacePinBoardAction)
        {
            this.gamerPinBoard = gamerPinBoard;
            this.refreshPinBoardAction = refreshPinBoardAction;
            this.replacePinBoardAction = replacePinBoardAction;
            // Runs the setter, so configuring always refreshes the panel and starts in one of the
            // pin board states.
            GamerAchievement = null;
        }

        /// <summary>
        /// Write-only; null shows the board itself, and a value shows that achievement's progress
        /// and reward.
        /// </summary>
        public IGamerAchievement GamerAchievement
        {
            set
            {
                gamerAchievement = value;
                ChangeState();
            }
        }

        void ConfigureWithPinBoard()
        {
            // Progress is measured against a fixed total of 9, so a ClaimedCount of 4 shows 4 of
            // 9.
            int capturedSquares = gamerPinBoard.ClaimedCount;
            int totalSquares = 9;

            this.SetProgress(capturedSquares, totalSquares);

            IReward reward = gamerPinBoard.PinBoardModel.Reward;
            // The board's reward is shown as a character card looked up by the reward's ProductId.
            rewardCardController.UpdateCharacter(_characterService.GetCharacterById(reward.ProductId), false, false);
            rewardQuantityController.Value = reward.Quantity;
        }

        void ConfigureWithAchievement()
        {
            IAchievement achievement = gamerAchievement.AchievementModel;

            titleTextController.SetText(achievement.LocalizedTitle);
            descriptionTextController.SetText(achievement.LocalizedDesc);

            // A completed achievement shows its full Amount, so the bar reads full whatever Record
            // holds; with Amount 10 and Record 7 in progress the bar shows 7 of 10, and once
            // completed it shows 10 of 10.
            int currentValue = (gamerAchievement.StatType != AchievementConstants.AchievementStatus.COMPLETED)
                                    ? gamerAchievement.Record
                                    : achievement.Amount;

            int maxValue = achievement.Amount;

            this.SetProgress(currentValue, maxValue);

            IReward reward = achievement.Reward;

            // Returning the previous reward view to the factory first keeps repeated state changes
            // from stacking reward objects in the container.
            if (currentReward != null)
            {
                _rewardInfoFactory.ReturnObject(currentReward);
            }

            currentReward = _rewardInfoFactory.Create(reward);
            // SetParent with false keeps the view's local layout values instead of its world
            // position.
            currentReward.Transform.SetParent(rewardContainer, false);
            currentReward.FixRectTransform();
            rewardQuantityController.Value = reward.Quantity;
        }

        void SetProgress(int currentValue, int maxValue)
        {
            progressRatio.SetRatio(currentValue, maxValue);
            progressBar.SetProgress(currentValue, maxValue, null);
        }

        /// <summary>
        /// A completed board takes priority over any achievement; otherwise a null achievement
        /// shows board progress, and an achievement chooses between its progress and claimable
        /// states.
        /// </summary>
        void ChangeState()
        {
            if (gamerPinBoard.StatType == PinBoardProgressStatus.COMPLETED)
            {
                ConfigureWithPinBoard();
                EnterState(PinBoardDetailsStateType.PinBoardClaimable, forceRefresh);
                return;
            }

            if (gamerAchievement == null)
            {
                ConfigureWithPinBoard();
                EnterState(PinBoardDetailsStateType.PinBoardProgess, forceRefresh);
            }
            else
            {
                ConfigureWithAchievement();

                PinBoardDetailsStateType nextSateType =
                    (gamerAchievement.StatType != AchievementConstants.AchievementStatus.COMPLETED)
                        ? PinBoardDetailsStateType.AchievementProgress
                        : PinBoardDetailsStateType.AchievementClaimable;

                EnterState(nextSateType, forceRefresh);

                // Only later achievement changes enter their state without forcing a refresh.
                forceRefresh = false;

                // The details button is shown only for an achievement still in progress that has a
                // non-empty details text key; the pin board branches do not change its visibility.
                this.detailsButton.gameObject.SetActive(this.CurrentStateKey == PinBoardDetailsStateType.AchievementProgress &&! string.IsNullOrEmpty(gamerAchievement.AchievementModel.DetailsTextLK));
            }
        }

        /// <summary>
        /// Does nothing while the board itself is shown, because details text belongs only to
        /// achievements.
        /// </summary>
        public void Details()
        {
            if (gamerAchievement == null)
            {
                return;
            }

            IAchievement achievement = gamerAchievement.AchievementModel;
            var requestModel = _popupRequestService.GetSimpleOKPopup("StandardPopup", achievement.LocalizedTitle, achievement.LocalizedDetailsText, null, null, true, false);
            this._popupService.Push(requestModel, LoadingModule.LoadingType.TimeBasedSpinnerOverlay, false, false, null);
        }

        /// <summary>
        /// With an achievement set, it claims that achievement's slot on the board and enters the
        /// request-in-progress state; otherwise it claims the whole board without entering that
        /// state.
        /// </summary>
        public void Claim()
        {
            StartLoading();

            if (gamerAchievement != null)
            {
                // The server claim is keyed by the slot the board holds for this achievement, not
                // by the achievement id itself.
                int gamerRewardId = gamerPinBoard.GetAchievementSlot(gamerAchievement.Id);
                _pinBoardService.PinBoardClaim(gamerPinBoard.Id, gamerRewardId, HandleClaimResponse, HandleError);
                requestInProgressState.EnterState(null);
            }
            else
            {
                _pinBoardService.PinBoardClaimBoard(gamerPinBoard.Id, HandlePinBoardClaimResponse, HandleError);
            }
        }

        /// <summary>
        /// Shows rewards only for the first entry in the response's Achievements dictionary; a null
        /// entry leaves the cut-in unshown.
        /// </summary>
        public void HandleClaimResponse(PinBoardClaimResponse response)
        {
            StopLoading();

            var achievementKey = response.claimedData.Achievements.Keys.First();
            var achievement = response.claimedData.Achievements[achievementKey];
            if (achievement != null)
            {
                ShowRewardCutIn(achievement.Rewards);
            }
        }

        /// <summary>
        /// A null Gifts array skips the cut-in popup.
        /// </summary>
        public void HandlePinBoardClaimResponse(PinBoardClaimBoardResponse response)
        {
            StopLoading();

            var giftResults = response.Gifts;
            if (giftResults != null)
            {
                ShowRewardCutIn(giftResults);
            }
        }

        /// <summary>
        /// Also exits the request-in-progress state, so a failed claim does not leave the panel
        /// locked.
        /// </summary>
        public void HandleError(IErrors error)
        {
            StopLoading();
            requestInProgressState.ExitState(null);
            _errorController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);
        }

        /// <summary>
        /// The overload is chosen by the array's static type: gift arrays end in ReplacePinBoard,
        /// and reward-result arrays (below) end in RefreshPinBoard.
        /// </summary>
        void ShowRewardCutIn(IGamerGift[] gifts)
        {
            var request = _popupRequestService.GetRewardCutinPopup("RewardCutinPopup", gifts, ReplacePinBoard);
            this._popupService.Push(request, LoadingModule.LoadingType.TimeBasedSpinnerOverlay, false, false, null);
        }

        void ShowRewardCutIn(IRewardResult[] rewards)
        {
            var request = _popupRequestService.GetRewardCutinPopup("RewardCutinPopup", rewards, (string)null, RefreshPinBoard);
            this._popupService.Push(request, LoadingModule.LoadingType.TimeBasedSpinnerOverlay, false, false, null);
        }

        /// <summary>
        /// Runs as the cut-in popup's callback and also ends the request-in-progress state entered
        /// by Claim.
        /// </summary>
        void RefreshPinBoard()
        {
            if (refreshPinBoardAction != null)
            {
                refreshPinBoardAction();
            }

            requestInProgressState.ExitState(null);
        }

        void ReplacePinBoard()
        {
            if (replacePinBoardAction != null)
            {
                replacePinBoardAction();
            }

            requestInProgressState.ExitState(null);
        }

        /// <summary>
        /// Start and stop pass the same loadingType, so each stop pairs with its start.
        /// </summary>
        void StartLoading()
        {
            this._loadingService.StartLoading(this.loadingType, null, null);
        }

        void StopLoading()
        {
            this._loadingService.StopLoading(this.loadingType, LoadingSystemType.All);
        }
    }
}
