/*
 * Lists the current gamer's achievements in an EnhancedScroller and handles claiming and
 * dismissing them. Each load first runs the achievement service's Checkup behind a spinner. On
 * success, the achievements are sorted by their integer key into AchievementItemData rows, and the
 * scroller is pointed at this controller as its delegate. Each row carries OnClaim and OnDismiss
 * callbacks, and a shared busy flag lets only one claim or dismiss run at a time. The flag is
 * cleared on error, after a dismissal reloads the list, or after the reward popup for a claim
 * closes.
 */
using EnhancedUI.EnhancedScroller;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BridaFen.Pulse.Domain.Services;
using Zenject;
using BridaFen.Pulse.Domain.AchievementModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Presentation.Views.QuestModule;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Presentation.Popups;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.MVP.Popups.Messages;

namespace BridaFen.Pulse.App.Controllers.Quest
{
    /// <summary>
    /// Per-row model for the scroller. Size is the prefab's rect size and sets the cell length, and
    /// the two actions call back into the controller.
    /// </summary>
    public class AchievementItemData
    {
        public object Data { get; set; }
        public string ItemType { get; set; }
        public Vector2 Size { get; set; }
        public IGamerAchievement GamerAchievement { get; set; }

        public Action<AchievementItemData> OnClaim { get; set; }
        public Action<AchievementItemData> OnDismiss { get; set; }
    }

    public class AchievementController : MonoBehaviour, IEnhancedScrollerDelegate
    {
        [Inject] private IGamerService _gamerService;
        [Inject] private IAchievementService _achievementService;
        [Inject] private ILoadingService _loadingService;
        [Inject] private IErrorController _errorController;
        [Inject] private IPopupRequestService _popupRequestService;
        [Inject] private IPopupService _popupService;

        [SerializeField] private EnhancedScroller myScroller;
        [SerializeField] private List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();
        private List<AchievementItemData> itemDataList;

		private LoadingType loadingType = LoadingType.SpinnerOverlay;

        /// <summary>
        /// Start does the first load, and OnEnable reloads only after that has succeeded. In Unity,
        /// OnEnable runs before Start on first activation, so this avoids loading twice.
        /// </summary>
        private bool firstCallDone;
        /// <summary>
        /// Set while a claim or dismiss request is in flight, so that presses on any row are
        /// ignored until the request finishes.
        /// </summary>
        private bool proccessingQuest;

        private void OnEnable()
        {
            if (firstCallDone)
            {
                LoadAchievements();
            }
        }

        private void Start()
        {
            LoadAchievements();
        }

        /// <summary>
        /// Only the success path sets firstCallDone. After a failed first checkup, re-enabling the
        /// object does not retry.
        /// </summary>
        private void LoadAchievements()
        {
            StartLoadingPopup();
            _achievementService.Checkup<BaseResponse>(
                resp =>
                {
                    StopLoadingPopup();
                    firstCallDone = true;
                    CreateQuestItemDataList();
                    // The delegate is assigned only after the rows exist, because GetNumberOfCells
                    // reads itemDataList.
                    myScroller.Delegate = this;
                    myScroller.ForceRefresh();
                },
                error =>
                {
                    StopLoadingPopup();
                    _errorController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);
                });
        }

        /// <summary>
        /// Keys are sorted in ascending order so the rows follow achievement key order rather than
        /// dictionary order: keys 7, 2, 5 become rows 2, 5, 7.
        /// </summary>
        private void CreateQuestItemDataList()
        {
            Dictionary<int, IGamerAchievement> achievementsGamer = _gamerService.GetCurrentGamer().Achievements;
            var keys = new List<int>(achievementsGamer.Keys);
            keys.Sort();

            var achievementFilteredList = new List<IGamerAchievement>();

            foreach (var i in keys)
            {
                achievementFilteredList.Add(achievementsGamer[i]);
            }

            itemDataList = new List<AchievementItemData>();

			for (int i = 0; i < achievementFilteredList.Count; i++)
			{
				// Each row takes the rect size of the "achievementItem" prefab, so all rows have
				// equal length. This requires a prefab with that cellIdentifier in prefabs.
				AchievementItemData data = new AchievementItemData()
				{
					ItemType = "achievementItem",
					Size = GetPrefabViewByType("achievementItem").GetComponent<RectTransform>().rect.size,
					GamerAchievement = achievementFilteredList[i],
					OnClaim = OnClaim,
					OnDismiss = OnDismiss
				};
				itemDataList.Add(data);
			}
        }

        /// <summary>
        /// Linear search by cellIdentifier that returns the first match, or null when none matches.
        /// </summary>
        private EnhancedScrollerCellView GetPrefabViewByType(string type)
        {
            for (int i = 0; i < prefabs.Count; i++)
            {
                if (prefabs[i].cellIdentifier.Equals(type))
                {
                    return prefabs[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the rows from the gamer's current achievements, reloads the scroller and jumps
        /// back to the first row.
        /// </summary>
        private void RefreshData()
        {
            CreateQuestItemDataList();
            myScroller.ReloadData();
            myScroller.JumpToDataIndex(0);
        }

        #region LoadingNotInitialLoad

        private void StartLoadingPopup()
        {
            _loadingService.StartLoading(loadingType);
        }

        private void StopLoadingPopup()
        {
			_loadingService.StopLoading(loadingType);
        }

        #endregion

        #region IEnhancedScrollerDelegate

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return itemDataList.Count;
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // Uses the row height for vertical scrolling and the width otherwise.
            return scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical ? itemDataList[dataIndex].Size.y : itemDataList[dataIndex].Size.x;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Gets a view for the row's prefab from the scroller. The cast requires that prefab to
            // be an AchievementGridView.
            EnhancedScrollerCellView cellView = scroller.GetCellView(GetPrefabViewByType(itemDataList[dataIndex].ItemType));
            ((AchievementGridView)cellView).SetData(itemDataList[dataIndex]);
            return cellView;
        }

        #endregion

        /// <summary>
        /// Does nothing before the first successful load, while itemDataList is still null.
        /// </summary>
        public void Clear()
        {
            if (itemDataList != null)
            {
                itemDataList.Clear();
                myScroller.ReloadData();
            }
        }

        #region Achievement Actions

        /// <summary>
        /// Sends the achievement's SlotType to the service. The busy flag stays set until the
        /// reward popup closes or the request fails.
        /// </summary>
        private void OnClaim(AchievementItemData itemData)
        {
            if (proccessingQuest)
            {
                return;
            }

            proccessingQuest = true;

            StartLoadingPopup();

			_achievementService.Claim<AchievementClaimResponse>(itemData.GamerAchievement.AchievementModel.SlotType,
                OnClaimSuccess,
                ProcessError);
        }
			
        /// <summary>
        /// Merges the rewards of every claimed entry into one array for a single reward popup. The
        /// list is refreshed and the busy flag cleared only when that popup closes.
        /// </summary>
        private void OnClaimSuccess(AchievementClaimResponse resp)
        {
            StopLoadingPopup();

			List<IRewardResult> rewards = new List<IRewardResult>();
            foreach (var reward in resp.Claimed)
            {
				rewards.AddRange(reward.Value.Rewards);
            }
            ShowRewards(rewards.ToArray(), () =>
            {
                RefreshData();
                proccessingQuest = false;
            });
        }

        /// <summary>
        /// Error path for claims: stops the spinner and clears the busy flag before reporting the
        /// error.
        /// </summary>
        private void ProcessError(IErrors error)
        {
            StopLoadingPopup();
            proccessingQuest = false;
            _errorController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);
        }

        /// <summary>
        /// Pushes a reward cut-in popup with time-based spinner loading and passes onClose through
        /// to the popup request.
        /// </summary>
        private void ShowRewards(IRewardResult[] rewards, Action onClose)
        {
            string popupName = "RewardCutinPopup";
            PopupRequestModel popup = _popupRequestService.GetRewardCutinPopup(popupName, rewards, null, onClose);

            _popupService.Push(popup, BridaFen.Pulse.App.LoadingModule.LoadingType.TimeBasedSpinnerOverlay);
        }

        /// <summary>
        /// Unlike a claim, a successful dismissal refreshes the list immediately, without showing a
        /// popup.
        /// </summary>
        private void OnDismiss(AchievementItemData itemData)
        {
            if (proccessingQuest)
            {
                return;
            }

            proccessingQuest = true;

            StartLoadingPopup();
			_achievementService.Dismiss<BaseResponse>(itemData.GamerAchievement.AchievementModel.SlotType,
                resp =>
                {
                    StopLoadingPopup();
                    RefreshData();
                    proccessingQuest = false;
                },
                error =>
                {
                    // As after a failed checkup, the loading overlay started for this request
                    // is stopped.
                    StopLoadingPopup();
                    _errorController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);
                    proccessingQuest = false;
                });
        }

        #endregion
    }
}
