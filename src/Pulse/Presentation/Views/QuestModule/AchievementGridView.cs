/*
 * Renders one achievement as a recycled scroller cell. The cell shows a title and description, a
 * claim, close or claimed marker chosen by status, a pooled reward icon with its count, and a
 * progress bar with a colour set. SetData injects dependencies on first use, stores the item and
 * rebuilds the UI, then refreshes the completed and new badges from the same gamer achievement. A
 * gamer achievement with no achievement model is drawn as a no-reward card.
 */
using BridaFen.Pulse.App.Controllers.NotificationBadges;
using System;
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;
using BridaFen.Pulse.App.Controllers.Quest;
using BridaFen.Pulse.Presentation.Views.Utils;
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.App.Factories;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.QuestModule
{
	public class AchievementGridView : EnhancedScrollerCellView
	{
		[SerializeField] Text titleText;
		[SerializeField] Text descriptionText;
		[SerializeField] Image backgroundImage;
		[SerializeField] GameObject claimedImage;
		[SerializeField] GameObject claimButton;
		[SerializeField] GameObject closeButton;
		[SerializeField] ProgressBarController progressBar;
		[SerializeField] Text currentText;
		[SerializeField] Transform rewardContainer;
		[SerializeField] Text rewardCountText;
		[SerializeField] GameObject rewardCountContainer;
		/// <summary>
		/// Complete colours apply when the record equals the amount, normal colours apply
		/// otherwise, and cleared colours are for the no-model card.
		/// </summary>
		[SerializeField] QuestColors completeColor;
		[SerializeField] QuestColors normalColor;
		[SerializeField] QuestColors clearedColor;
		[Inject] IRewardInfoFactory _rewardInfoFactory;
		[Inject] ILocalizationService _localizationService;

		[SerializeField] CompletedSingleAchievementAlertBadge completedAchievementBadge;
		[SerializeField] NewSingleAchievementNewBadge newAchievementBadge;

		AchievementItemData questItemData;
		/// <summary>
		/// Reward icon currently parented under this cell. It is kept so it can go back to the
		/// factory pool when the cell is reused.
		/// </summary>
		UIRewardInfo prevReward = null;
		private bool initialized;

		[Serializable]
		public class QuestColors
		{
			[SerializeField] public Color backgroundColor;
			[SerializeField] public Color currentTextColor;
			[SerializeField] public Color barColor;
			[SerializeField] public Color descriptionColor;
		}

		/// <summary>
		/// Injection runs once per cell, before SetUI first needs the localization service and the
		/// reward factory.
		/// </summary>
		protected void Initialize() {
			if(!initialized) {
				initialized = true;
				gameObject.Inject();} }

		public void SetData(AchievementItemData itemData)
		{
			Initialize();
			this.questItemData = itemData;

			SetUI ();

			completedAchievementBadge.Init (questItemData.GamerAchievement);
			newAchievementBadge.Init (questItemData.GamerAchievement);
		}

		void SetUI ()
		{
			var achievement = questItemData.GamerAchievement.AchievementModel;
			bool hasAnyModel = achievement != null;
			rewardContainer.gameObject.SetActive (hasAnyModel);
			rewardCountContainer.SetActive (hasAnyModel);
			progressBar.gameObject.SetActive (hasAnyModel);
			currentText.gameObject.SetActive (hasAnyModel);

			// With no model, the reward and progress parts hidden above stay off, and the card
			// shows the claimed marker with cleared colours.
			if (achievement == null) {
				claimButton.SetActive (false);
				closeButton.SetActive (false);
				claimedImage.SetActive (true);
				SetQuestColors (clearedColor);

				titleText.text = _localizationService.GetStringForKey ("loc_no_reward_title");
				descriptionText.text = _localizationService.GetStringForKey ("loc_no_reward_desc");
			} else {
				titleText.text = achievement.LocalizedTitle;
				descriptionText.text = achievement.LocalizedDesc;
				// The COMPLETED, OPEN and CLAIMED statuses each show one of the three controls;
				// any other status shows none of them.
				claimButton.SetActive (questItemData.GamerAchievement.StatType == AchievementConstants.AchievementStatus.COMPLETED);
				closeButton.SetActive (questItemData.GamerAchievement.StatType == AchievementConstants.AchievementStatus.OPEN);
				claimedImage.SetActive (questItemData.GamerAchievement.StatType == AchievementConstants.AchievementStatus.CLAIMED);

				SetReward (achievement.Reward);

				// A completed achievement always shows as full. With amount 10 and a stored record
				// of 7 it reads 10/10; other states use the stored record, so a record of 3 gives
				// 3/10.
				var record = (
					             questItemData.GamerAchievement.StatType !=
					             AchievementConstants.AchievementStatus.COMPLETED
				             ) ? questItemData.GamerAchievement.Record : achievement.Amount;
				SetProgress (record, achievement.Amount);
			}
		}
		
		private void SetReward (IReward reward)
		{
			// The previous icon is returned to the pool first, so a reused cell never holds two
			// reward icons.
			if (prevReward != null) {
				_rewardInfoFactory.ReturnObject (prevReward);
			}

			UIRewardInfo rewardInfo = _rewardInfoFactory.Create (reward);
			rewardInfo.Transform.SetParent (rewardContainer, false);
			rewardInfo.FixRectTransform ();
			prevReward = rewardInfo;

			rewardCountText.text = string.Format ("{0}{1}", "", rewardInfo.Quantity);
		}
		
		private void SetProgress (int currentValue, int totalValue)
		{
			currentText.text = currentValue + "/" + totalValue;
			progressBar.SetProgress ((float)currentValue / (float)totalValue);
			// Colours depend only on equality. Both 3 of 10 and 12 of 10 get normal colours; only
			// 10 of 10 gets complete colours.
			SetQuestColors(currentValue != totalValue ? normalColor : completeColor);
		}

		private void SetQuestColors(QuestColors questColor)
		{
			currentText.color = questColor.currentTextColor;
			progressBar.Color = questColor.barColor;
			backgroundImage.color = questColor.backgroundColor;
			descriptionText.color = questColor.descriptionColor;
		}

		/// <summary>
		/// Claim and Dismiss do nothing when the item has no matching callback.
		/// </summary>
		public void Claim ()
		{
			if (questItemData.OnClaim != null)
				questItemData.OnClaim (questItemData);
		}
		
		public void Dismiss ()
		{
			if (questItemData.OnDismiss != null)
				questItemData.OnDismiss (questItemData);
		}
	}
}
