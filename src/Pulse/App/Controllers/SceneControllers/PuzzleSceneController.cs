/*
 * Shows one puzzle board at a time. Initialize fills the reward nodes and card nodes from the
 * current board, then gives the view the board's position, the puzzle count, the board text and
 * its claim flags. A swipe shifts the model's puzzle index and, if the index changes, runs
 * Initialize again for the new board. Claiming a reward shows a spinner and sends the claim
 * through the collection service. On success a reward cut-in appears, and its completion marks the
 * reward as collected in the view.
 */
using System.Linq;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Puzzle;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.CollectionModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Presentation.Views.PuzzleModule;
using UnityEngine;
using Zenject;
using BridaFen.MVP.Popups.Messages;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class PuzzleSceneController : BaseNavigationSceneController<PuzzleSceneModel>
    {
        LoadingType loadingType = LoadingType.SpinnerOverlay;

        [Inject] ICollectionService _collectionService;
        [Inject] IErrorController _errorController;
        [Inject] ILoadingService _loadingService;
        [Inject] IPopupRequestService _popupRequestService;
        [Inject] IPopupService _popupService;

        [SerializeField] PuzzleView puzzleView;
        [SerializeField] SwipeDetector swipeDetector;
        [SerializeField] PuzzleRewardNodeController[] rewardNodes;
        [SerializeField] PuzzleCardNodeController[] cardNodes;

        /// <summary>
        /// Also runs again after each successful swipe, so every step here must work when repeated
        /// for a new board.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            swipeDetector.Init(OnSwipe);

            SetRewards(_modelData.CurrentPuzzle.PuzzleBoardModel);
            SetCharacters(_modelData.CurrentPuzzle.PuzzleBoardModel);

            var puzzleViewData = new PuzzleView.PuzzleViewData(
                _modelData.CurrentPuzzleIndex + 1,
                _modelData.Puzzles.Count,
                _modelData.CurrentPuzzle.PuzzleBoardModel.LocalizedBoardTxt,
                _modelData.CurrentPuzzle.Claimed,
                _modelData.CurrentPuzzle.Claimable
            );
            puzzleView.Initialize(puzzleViewData);
        }

        /// <summary>
        /// Swiping is turned off while the rewards overlay is open and back on when it closes.
        /// </summary>
        public void ShowRewardsOverlay(bool show)
        {
            swipeDetector.enabled = !show;
            puzzleView.ShowRewardsOverlay(show);
        }

        #region Rewards

        /// <summary>
        /// Reward slots are numbered from 1: node i shows main reward i + 1 and reports claims
        /// through OnClaimReward.
        /// </summary>
        void SetRewards(IPuzzleBoard puzzleBoard)
        {
            for (int i = 0; i < rewardNodes.Length; i++)
                rewardNodes[i].Initialize(puzzleBoard.GetMainReward(i + 1), i + 1, OnClaimReward);
        }

        /// <summary>
        /// Card indices are numbered from 1, and a card is checked when its index appears in the
        /// puzzle's Checked array. cardNodes must hold at least TotalCards entries.
        /// </summary>
        void SetCharacters(IPuzzleBoard puzzleBoard)
        {
            for (int i = 0; i < puzzleBoard.TotalCards; i++)
            {
                var idx = i + 1;
                var isChecked =
                    _modelData.CurrentPuzzle.Checked.Length > 0 && _modelData.CurrentPuzzle.Checked.Any(x => x == idx);
                cardNodes[i].Initialize(
                    puzzleBoard.Id,
                    idx,
                    isChecked,
                    puzzleBoard.GetCard(idx));
            }
        }

        #endregion

        #region ClaimReward

        /// <summary>
        /// The board id is cast to int for the request, and the reward node's Id selects which
        /// reward to claim.
        /// </summary>
        void OnClaimReward(PuzzleRewardNodeController rewardController)
        {
            StartLoadingPopup();
            _collectionService.ClaimPuzzleReward<CollectionClaimRewardResponse>(
                (int)_modelData.CurrentPuzzle.PuzzleBoardModel.Id,
                rewardController.Id,
                (claimResponse) =>
                {
                    StopLoadingPopup();
                    ShowRewardCutIn(claimResponse.Gifts, rewardController.Id);
                },
                OnClaimRewardError);
        }

        void OnClaimRewardError(IErrors error)
        {
            _errorController.ProcessError(error);
        }

        /// <summary>
        /// Once the cut-in's callback runs, the view adds rewardId to its collected rewards.
        /// </summary>
        void ShowRewardCutIn(IGamerGift[] gifts, int rewardId)
        {
            var request = _popupRequestService.GetRewardCutinPopup(
                "RewardCutinPopup",
                gifts,
                () => 
                {
                    puzzleView.AddCollectedReward(rewardId);
                });

            _popupService.Push(request, LoadingType.TimeBasedSpinnerOverlay);
        }

        #endregion

        void OnSwipe(float direction)
        {
            // A positive direction steps back one puzzle, while zero or negative steps forward;
            // for example, 0.8 gives step -1. The screen is rebuilt only when AddGamerIndex
            // returns true.
            int step = direction > 0 ? -1 : +1;
            if (_modelData.AddGamerIndex(step))
                Initialize();
        }

        #region LoadingLogic
        void StartLoadingPopup()
        {
            _loadingService.StartLoading(loadingType);
        }

        void StopLoadingPopup()
        {
            _loadingService.StopLoading(loadingType);
        }
        #endregion
    }
}
